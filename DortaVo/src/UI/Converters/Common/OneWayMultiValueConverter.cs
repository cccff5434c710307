/*
 * Base for multi-value converters that only convert forward; subclasses supply Convert.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DortaVo.UI.Converters.Exceptions;

namespace DortaVo.UI.Converters.Common
{
    public abstract class OneWayMultiValueConverter : IMultiValueConverter
    {
        public abstract object Convert(object[] value, Type targetType, object parameter, CultureInfo culture);
        /// <summary>
        /// Back-conversion always throws, naming the concrete converter type.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new OneWayConverterException(GetType().Name);
        }
    }
}
