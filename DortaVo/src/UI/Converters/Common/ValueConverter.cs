/*
 * Typed bases for WPF value converters. They check the object arguments supplied by the binding
 * against the generic types, cast or convert them, and pass them to abstract typed Convert and
 * ConvertBack methods. Any mismatch throws InvalidTypeException naming the expected and actual
 * types.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DortaVo.Extensions;
using DortaVo.UI.Converters.Exceptions;

namespace DortaVo.UI.Converters.Common
{
    /// <summary>
    /// For each value type you have to implement you have, you need to add the conversion
    /// </summary>
    public abstract class ValueConverter<TSource, TOutput> : IValueConverter
    {
        /// <summary>
        /// Typed hooks that subclasses implement; the public object methods call them only after
        /// the type checks pass.
        /// </summary>
        protected abstract TOutput Convert(TSource source);
        protected abstract TSource ConvertBack(TOutput source);
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding target type must equal TOutput exactly; a base or interface type falls
            // through to the exception.
            if (typeof(TOutput) == targetType)
                switch (value)
                {
                    case object v when v is TSource source:
                        return Convert(source);
                    // Null reaches Convert as default only when IsNullableType accepts TSource;
                    // otherwise null throws.
                    case null when typeof(TSource).IsNullableType():
                        return Convert(default);
                }

            throw new InvalidTypeException(typeof(TSource), value?.GetType());
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <exception cref="InvalidTypeException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // targetType is not checked here, and a null value fails the pattern and throws.
            if (value is TOutput output)
            {
                return ConvertBack(output);
            }
            throw new InvalidTypeException(typeof(TOutput), value?.GetType());
        }
    }

    /// <summary>
    /// Variant that also types the converter parameter and converts both value and parameter with
    /// Wololo.TryConvert instead of requiring exact types.
    /// </summary>
    public abstract class ValueConverter<TValue, TParameter, TOutput> : IValueConverter
    {
        protected abstract TOutput Convert(TValue source, TParameter parameter);
        protected abstract TValue ConvertBack(TOutput source, TParameter parameter);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unlike the two-type base, this uses IsSubTypeOf rather than equality to accept the
            // target type.
            if (typeof(TOutput).IsSubTypeOf(targetType))
            {
                if (!Wololo.TryConvert<TValue>(value, out TValue source))
                    throw new InvalidTypeException(typeof(TValue), value?.GetType());
                if (!Wololo.TryConvert<TParameter>(parameter, out TParameter par))
                    throw new InvalidTypeException(typeof(TParameter), parameter?.GetType());
                return Convert(source, par);
            }
            // On a target-type mismatch the exception names TOutput and the requested target type,
            // not the value's type.
            throw new InvalidTypeException(typeof(TOutput), targetType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Back-conversion checks TValue against the target type and converts the value to
            // TOutput before calling the typed hook.
            if (typeof(TValue).IsSubTypeOf(targetType))
            {
                if (!Wololo.TryConvert<TOutput>(value, out TOutput source))
                    throw new InvalidTypeException(typeof(TOutput), value?.GetType());
                if (!Wololo.TryConvert<TParameter>(parameter, out TParameter par))
                    throw new InvalidTypeException(typeof(TParameter), parameter?.GetType());
                return ConvertBack(source, par);
            }
            throw new InvalidTypeException(typeof(TValue), targetType);
        }
    }
}
