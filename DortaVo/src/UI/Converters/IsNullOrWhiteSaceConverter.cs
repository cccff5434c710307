/*
 * Turns a bound value into a boolean: true for null or for a string the IsNullOrWhiteSpace
 * extension accepts, false for any other value; only Convert is defined here.
 */
using System;
using System.Globalization;
using DortaVo.Extensions;
using DortaVo.UI.Converters.Common;

namespace DortaVo.UI.Converters
{
    public class IsNullOrWhiteSaceConverter : OneWayValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null yields true, as string.IsNullOrWhiteSpace(null) does; other non-strings false.
            if (!(value is string text))
                return value == null;

            return text.IsNullOrWhiteSpace();
        }
    }
}
