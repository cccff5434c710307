/*
 * Reads the long as DateTime ticks, which are 100-nanosecond units.
 */
using System;

namespace DortaVo.Extensions
{
    public static class LongExtension
    {
        public static DateTime ToDateTime(this long lg)
        {
            return new DateTime(lg);
        }
    }
}
