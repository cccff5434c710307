/*
 * Base converters that support only the forward direction. Each class fixes its back-conversion to
 * throw OneWayConverterException naming the concrete type, so a two-way binding fails loudly
 * instead of pushing values back.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DortaVo.UI.Converters.Exceptions;

namespace DortaVo.UI.Converters.Common
{
    public abstract class OneWayValueConverter : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        /// <summary>
        /// Always throw exception
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new OneWayConverterException(GetType().Name);
    }

    /// <summary>
    /// Typed variant, so subclasses implement only the typed Convert from ValueConverter.
    /// </summary>
    public abstract class OneWayValueConverter<TSource, TOutput> : ValueConverter<TSource, TOutput>
    {
        protected override TSource ConvertBack(TOutput source)
            => throw new OneWayConverterException(GetType().Name);
    }

    /// <summary>
    /// Same for the variant that also takes a typed converter parameter.
    /// </summary>
    public abstract class OneWayValueConverter<TSource, TParameter, TOutput>
        : ValueConverter<TSource, TParameter, TOutput>
    {
        protected override TSource ConvertBack(TOutput source, TParameter parameter)
            => throw new OneWayConverterException(GetType().Name);
    }
}
