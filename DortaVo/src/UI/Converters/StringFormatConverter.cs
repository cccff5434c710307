/*
 * Formats a single bound value with the converter parameter as the format string.
 */
using System;
using System.Windows.Data;

namespace DortaVo.UI.Converters
{
    public class StringFormatConverter : IValueConverter
    {
        /// <summary>
        /// With no parameter, "{0}" is used, so 5 gives "5"; with "{0:N2}", 3.5 gives "3.50". The
        /// culture argument is not passed on.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => string.Format((parameter?.ToString() ?? "{0}"), value);
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => throw new NotSupportedException();
    }
}
