/*
 * Formats bound values with a format string bound as the first value.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace DortaVo.UI.Converters
{
    public class StringFormatMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Example: values "{0}-{1}", 1 and 2 give "1-2". Fewer than two values or a non-string
            // first value give null.
            if(values.Length < 2)
                return null;
            if (!(values[0] is string format))
                return null;
            return string.Format(format, values.Skip(1).ToArray());
        }
        /// <summary>
        /// Back-conversion returns null.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) => null;
    }
}
