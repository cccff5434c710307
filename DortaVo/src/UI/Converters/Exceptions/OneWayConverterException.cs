/*
 * Exception thrown when a one-way converter is asked to convert back; its message names the
 * converter.
 */
using System;

namespace DortaVo.UI.Converters.Exceptions
{
    public class OneWayConverterException : Exception
    {
        public OneWayConverterException(string converterName) : base(string.Concat("Converter '", converterName, "' can only be used OneWay"))
        {

        }
    }
}
