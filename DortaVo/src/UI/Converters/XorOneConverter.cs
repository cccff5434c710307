/*
 * Is true only when exactly one of the bound bool values is true.
 */
using System;
using System.Linq;
using DortaVo.UI.Converters.Common;

namespace DortaVo.UI.Converters
{
    public class XorOneConverter : OneWayMultiValueConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var booleans = values.OfType<bool>().ToArray();
            // Needs at least two bools: true, false gives true, while true, false, true gives
            // false.
            return booleans.Length > 1 && booleans.Count(b => b) == 1;
        }
    }
}
