/*
 * Formats one bound object with a bound format string through ReflectiveFormat.Exec.
 */
using System;
using System.Windows.Data;
using DortaVo.Extensions;

namespace DortaVo.UI.Converters
{
    public class ReflectiveFormatMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Exactly two values are required, with the format second. In design mode a bad call
            // returns null; at run time it throws.
            if(values == null || values.Length != 2 || !(values[1] is string format))
            {
                if (FrameworkElementUtility.IsDesignMode()) return null;
                throw new InvalidOperationException("You must give 2 arguments : an object and the string format");
            }
            var source = values[0];
            // A null source or blank string gives null, which leaves the target empty.
            if (source is null || (source as string)?.IsNullOrWhiteSpace() == true) return null;
            return ReflectiveFormat.Exec(format, source, true);
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
