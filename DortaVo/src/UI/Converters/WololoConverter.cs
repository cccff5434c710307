/*
 * Converts in both directions with Wololo.TryConvert, falling back to Wololo.GetDefault for the
 * target type.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace DortaVo.UI.Converters
{
    public class WololoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value, targetType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value, targetType);
        }

        private static object Convert(object value, Type targetType)
        {
            // DependencyProperty.UnsetValue is treated as null before conversion.
            if (value == DependencyProperty.UnsetValue)
                value = null;
            // A failed conversion returns the target type's default from Wololo.GetDefault instead
            // of throwing.
            return (Wololo.TryConvert(value, targetType, out var convertedValue))
                ? convertedValue
                : Wololo.GetDefault(targetType);
        }
    }
}
