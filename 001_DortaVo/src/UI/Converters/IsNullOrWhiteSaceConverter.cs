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
            // A null value fails the string pattern, so null yields false despite the class name.
            if (!(value is string text))
                return false;

            return text.IsNullOrWhiteSpace();
        }
    }
}
