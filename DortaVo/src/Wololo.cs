using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Linq;
using System.Reflection;
using DortaVo.Extensions;

namespace DortaVo
{
    /// <summary>
    /// Converts values between types
    /// </summary>
    public static class Wololo
    {
        /// <summary>
        /// Guards _descriptors. Registration, lookup and HasConversion all take this lock, so
        /// converters can be added while other threads convert. The converter delegate itself runs
        /// outside the lock.
        /// </summary>
        private static object _mutex = new object();
        private static List<ConverterDescriptor> _descriptors = new List<ConverterDescriptor>();

        ///<inheritdoc cref="TryConvert(object, Type, out object)"/>
        ///<typeparam name="T">To which type to convert</typeparam>
        /// <param name="source"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool TryConvert<T>(this object source, out T result)
        {
            // A null source succeeds with default(T): 0 for int, null for a reference type.
            if (TryConvert(source, typeof(T), out var temp))
            {
                result = (T)temp;
                return true;
            }

            result = default(T);
            return false;
        }

        /// <summary>
        /// Tries convert member from one type to another<br />
        /// <br />
        /// Types which are currently supported:<br />
        /// <ul>
        ///    <li>Built-in as string, int, double ...</li>
        ///    <li>Enum types</li>
        ///    <li>Added converters</li>
        ///    <li>Type with converters</li>
        /// </ul>
        /// </summary>
        /// <param name="source">Source value</param>
        /// <param name="outputType">Type to which the value must be converted</param>
        /// <param name="result">Converted value</param>
        /// <returns>Returns <see cref="true"/> if conversion is successfull</returns>
        public static bool TryConvert(object source, Type outputType, out object result)
        {
            // Null always counts as success and yields the default of the output type.
            if (source == null)
            {
                result = outputType.GetDefault();
                return true;
            }

            var sourceType = source.GetType();

            // An exact type match returns the source unchanged, and no converter is consulted.
            if (sourceType == outputType)
            {
                result = source;
                return true;
            }

            ConverterDescriptor descr;
            lock (_mutex)
            {
                // Lookup order: exact input and exact output, then exact input with an output
                // derived from the target, then a derived input with exact output, then both
                // derived. Within a tier the earliest registered descriptor wins. IsSubclassOf is
                // false for interfaces, so a descriptor whose input is an interface only matches
                // that exact type.
                descr = _descriptors.FirstOrDefault(
                            descriptor => descriptor.Input == sourceType && descriptor.Output == outputType) ??
                        _descriptors.FirstOrDefault(
                            descriptor => descriptor.Input == sourceType && descriptor.Output.IsSubclassOf(outputType));
                if (descr == null)
                    descr = _descriptors.FirstOrDefault(
                        descriptor => sourceType.IsSubclassOf(descriptor.Input) && descriptor.Output == outputType);
                if (descr == null)
                    descr = _descriptors.FirstOrDefault(
                        descriptor =>
                            sourceType.IsSubclassOf(descriptor.Input) && descriptor.Output.IsSubclassOf(outputType));
            }

            if (descr != null)
            {
                // If a registered converter returns false, the built-in paths below are tried.
                // Exceptions thrown by the converter delegate are not caught here.
                if (descr.Convert(source, out var res))
                {
                    result = res;
                    return true;
                }
            }

            if (outputType.IsEnum)
            {
                // IsDefined accepts a name string or a value of the enum's exact underlying type;
                // a value of any other type would make it throw, so it goes to the enum's type
                // converter through its text. A flags combination such as "A, B" is not defined,
                // so it falls through to the enum's type converter.
                if ((source is string || sourceType == Enum.GetUnderlyingType(outputType)) && Enum.IsDefined(outputType, source))
                {
                    result = Enum.Parse(outputType, source.ToString());
                    return true;
                }
            }
            // General fallback through the TypeDescriptor converter. Any exception from
            // ConvertFrom becomes a false result with a null value.
            var converter = TypeDescriptor.GetConverter(outputType);
            if (converter.CanConvertFrom(sourceType))
            {
                try
                {
                    result = converter.ConvertFrom(source);
                    return true;
                }
                catch (Exception)
                {
                    result = null;
                    return false;
                }
            }
            // When the converter cannot take the source type but can take a string, the source is
            // converted through its ToString text.
            if (converter.CanConvertFrom(typeof(string)))
            {
                string cnvStr = source.ToString();
                if (outputType == typeof(double) || outputType == typeof(decimal) || outputType == typeof(float) || outputType == typeof(double?) || outputType == typeof(decimal?) || outputType == typeof(float?))
                {
                    // Normalises separators before parsing. With several commas the commas are
                    // group separators: "1,234,567" becomes "1234567". With both kinds, the one
                    // appearing last is the decimal point: "1.234,5" becomes "1234,5" and
                    // "1,234.5" becomes "1234.5". A single separator of either kind is treated as
                    // the decimal point, so "1,234" means 1.234.
                    if (cnvStr.Count(c => c == ',') > 1) //invalid number format
                        cnvStr = cnvStr.Replace(",", string.Empty);
                    else if (cnvStr.Count(c => c == '.') > 1) //invalid number string
                        cnvStr = cnvStr.Replace(".", string.Empty);
                    else if (cnvStr.Contains('.') && cnvStr.Contains(","))
                    {
                        if (cnvStr.LastIndexOf(',') > cnvStr.LastIndexOf('.'))
                            cnvStr = cnvStr.Replace(".", string.Empty);
                        else
                            cnvStr = cnvStr.Replace(",", string.Empty);
                    }
                    // The remaining separator becomes the current culture's decimal separator.
                    // ConvertFrom(object) parses with the current culture, so the two match.
                    cnvStr = UseCorrectSeparator(cnvStr);
                }
                try
                {
                    result = converter.ConvertFrom(cnvStr);
                    return true;
                }
                catch (Exception)
                {
                    result = null;
                    return false;
                }
            }
            if (sourceType == typeof(string) && outputType == typeof(DateTime) || outputType == typeof(DateTime?))
            {
                if (DateTime.TryParse((string)source, out var dt))
                {
                    result = dt;
                    return true;
                }
            }

            result = null;
            return false;
        }

        private static string UseCorrectSeparator(string srcStr) =>
            srcStr.Replace(',', CorrectSeparator).Replace('.', CorrectSeparator);

        private static char? _correctSeparator;
        private static char CorrectSeparator
        {
            get
            {
                // Formats 1.1 in the current culture and takes the character between the two ones
                // as the decimal separator. The value is cached on first use, so a later culture
                // change is not picked up.
                _correctSeparator = _correctSeparator ?? (1.1).ToString()[1];
                return _correctSeparator.Value;
            }
        }

        /// <summary>
        /// Gets default instance of a type
        /// </summary>
        internal static object GetDefault(this Type type) => type.IsValueType ? Activator.CreateInstance(type) : null;

        /// <summary>
        /// Adds or updates conversion method. Useful when you cannot edit source code, but add functionality to precompiled types.
        /// </summary>
        /// <typeparam name="TInput">From which type to convert value</typeparam>
        /// <typeparam name="TOutput">To which type to convert value</typeparam>
        /// <param name="convertFunc">Parameter for source type, convert to target and returns converted value</param>
        public static bool AddOrUpdateConversion<TInput, TOutput>(Func<TInput, TOutput> convertFunc)
        {
            // Returns true when an existing converter for the same input and output pair was
            // replaced, and false when the pair is new. The new descriptor is appended, so it
            // comes last among same-tier matches.
            bool added = false;
            var type = typeof(TInput);
            var outputType = typeof(TOutput);
            lock (_mutex)
            {
                var existing =
                    _descriptors.FirstOrDefault(o => o.Input == type && o.Output == outputType);
                if (existing != null)
                {
                    _descriptors.Remove(existing);
                    added = true;
                }
                _descriptors.Add(ConverterDescriptor.CreateDescriptor(convertFunc));
            }

            return added;
        }

        /// <summary>
        /// Checks if conversion between two types exists
        /// </summary>
        /// <typeparam name="TInput">Type, which you want to convert</typeparam>
        /// <typeparam name="TOutput">Type, to which you want to convert</typeparam>
        /// <param name="allowSubclasses">If true, returns true even if exists conversion only between superclasses</param>
        /// <returns><see cref="true" /> if conversion between <see cref="TInput" /> and <see cref="TOutput" /> exists, in other case <see cref="false" />!</returns>
        public static bool HasConversion<TInput, TOutput>(bool allowSubclasses = false)
        {
            var has = false;
            var input = typeof(TInput);
            var output = typeof(TOutput);
            lock (_mutex)
            {
                // Uses the same tiers as the lookup in TryConvert but counts only registered
                // converters. Enum parsing and TypeDescriptor converters are not considered.
                has = _descriptors.Any(o => o.Input == input && o.Output == output);
                if (!has && allowSubclasses)
                {
                    has = _descriptors.Any(descriptor => descriptor.Input == input && descriptor.Output.IsSubclassOf(output))
                          ||
                          _descriptors.Any(
                              descriptor => input.IsSubclassOf(descriptor.Input) && descriptor.Output == output)
                          || _descriptors.Any(
                              descriptor => input.IsSubclassOf(descriptor.Input) && descriptor.Output.IsSubclassOf(output));
                }
            }
            return has;
        }

        /// <summary>
        /// Tries to convert string to specified type using internal/built-in conversions.<br />
        /// Types which are currently supported:<br />
        /// <ul>
        ///     <li>Built-in as string, int, double ...</li>
        ///     <li>Enum types</li>
        ///     <li>Added converters</li>
        ///     <li>Type with converters</li>
        /// </ul>
        /// </summary>
        /// <typeparam name="T">Type, to which you want to convert</typeparam>
        /// <param name="str">String which should be converted</param>
        /// <param name="defaultValue">Default value if conversion does not success</param>
        public static T DoWololo<T>(this string str, T defaultValue = default) => TryConvert(str, out T res) ? res : defaultValue;

        /// <summary>
        /// Wraps a typed delegate as object to object together with its input and output types, so
        /// descriptors of different types can share one list.
        /// </summary>
        private class ConverterDescriptor
        {
            public Type Input { get; private set; }

            private Func<object, object> _convertFunc;

            public Type Output { get; private set; }

            public static ConverterDescriptor CreateDescriptor<TInput, TOutput>(
                Func<TInput, TOutput> convertFunc)
            {
                return new ConverterDescriptor()
                {
                    Input = typeof(TInput),
                    Output = typeof(TOutput),
                    _convertFunc = o => convertFunc((TInput) o)
                };
            }

            public bool Convert(object value, out object result)
            {
                // A null value with a value-type input succeeds with the output default, without
                // calling the delegate.
                if (value == null && !Input.IsClass)
                {
                    result = Output.GetDefault();
                    return true;
                }

                if (value == null)
                {
                    result = _convertFunc(null);
                    return true;
                }

                // Accepts the exact input type or a class derived from it. Other values fail with
                // the output default.
                if (value.GetType() == Input || value.GetType().IsSubclassOf(Input))
                {
                    result = _convertFunc(value);
                    return true;
                }

                result = Output.GetDefault();
                return false;
            }
        }
    }

    /// <summary>
    /// Same shape as the nested descriptor, except that a null value for a value-type input throws
    /// ArgumentNullException instead of returning a default.
    /// </summary>
    internal class ConverterDescriptor
    {
        public Type Input { get; private set; }

        private Func<object, object> _convertFunc;

        public Type Output { get; private set; }

        public static ConverterDescriptor CreateDescriptor<TInput, TOutput>(
            Func<TInput, TOutput> convertFunc)
        {
            return new ConverterDescriptor()
            {
                Input = typeof(TInput),
                Output = typeof(TOutput),
                _convertFunc = o => convertFunc((TInput) o)
            };
        }

        public bool Convert(object value, out object result)
        {
            if (value == null && !Input.IsClass)
            {
                result = Output.GetDefault();
                throw new ArgumentNullException(
                    "Input value is null and Descriptor input type is not a class (" + Input.FullName + ")");
            }

            if (value == null)
            {
                result = _convertFunc(null);
                return true;
            }

            if (value.GetType() == Input)
            {
                result = _convertFunc(value);
                return true;
            }

            if (value.GetType().IsSubclassOf(Input))
            {
                result = _convertFunc(value);
                return true;
            }

            result = Output.GetDefault();
            return false;
        }
    }

}
