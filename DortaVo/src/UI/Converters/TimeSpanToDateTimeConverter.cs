/*
 * Converts between TimeSpan and DateTime by copying the tick count; other values pass through
 * unchanged.
 */
using System;
using System.Windows.Data;

namespace DortaVo.UI.Converters
{
    public class TimeSpanToDateTimeConverter : IValueConverter
    {
        /// <summary>
        /// Ticks are copied unchanged, so 90 minutes becomes 90 minutes past DateTime.MinValue.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => (value == null) ? null : (value is TimeSpan span) ? new DateTime(span.Ticks) : value;

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => (value == null) ? null : (value is DateTime time) ? new TimeSpan(time.Ticks) : value;
    }
}
