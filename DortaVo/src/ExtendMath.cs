using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace DortaVo
{
    /// <summary>
    /// Static helpers and extension methods over the built-in numeric types. Most operations have
    /// one overload per type, and each follows the same rules as its float or int counterpart.
    /// </summary>
    public static class ExtendMath
    {
        #region PI, Other and Square root

        /// <summary>
        /// decimal value of the constant π
        /// </summary>
        internal static readonly decimal DecimalPI = Convert.ToDecimal(Math.PI);

        #endregion

        #region Statistics

        #region AVG

        /// <summary>Calculate the average of two floats</summary>
        /// <param name="f1">first float</param>
        /// <param name="f2">The second float</param>
        /// <returns>The average of <see cref="f1"/> and <see cref="f2"/></returns>
        public static float Avg(float f1, float f2)
        {
            // The sum is done in float before halving. Calls with exactly two floats bind here
            // rather than to the params overload.
            return (f1 + f2) / 2f;
        }

        /// <summary>Gets the average value from multiple floats</summary>
        /// <param name="values">The float of values to get the average value from</param>
        /// <returns>The average value from multiple floats</returns>
        public static float Avg(params float[] values)
        {
            // LINQ Average throws InvalidOperationException on an empty array, unlike the byte,
            // sbyte, uint, ulong and ushort overloads, which return 0.
            return values.Average();
        }

        /// <summary>Gets the average of multiple integers</summary>
        /// <param name="values">The integers to get the average value from</param>
        /// <returns>The average value of the given integers</returns>
        public static double Avg(params int[] values)
        {
            return values.Average();
        }

        /// <summary>Gets the average of multiple longs</summary>
        /// <param name="values">The longs to get the average value from</param>
        /// <returns>The average value of the given longs</returns>
        public static double Avg(params long[] values)
        {
            return values.Average();
        }

        /// <summary>Gets the average of multiple doubles</summary>
        /// <param name="values">The doubles to get the average value from</param>
        /// <returns>The average value of the given doubles</returns>
        public static double Avg(params double[] values)
        {
            return values.Average();
        }

        /// <summary>Gets the average of multiple decimals</summary>
        /// <param name="values">The decimals to get the average value from</param>
        /// <returns>The average value of the given decimals</returns>
        public static decimal Avg(params decimal[] values)
        {
            return values.Average();
        }

        /// <summary>Gets the average of multiple bytes</summary>
        /// <param name="values">The bytes to get the average value from</param>
        /// <returns>The average value of the given bytes</returns>
        public static double Avg(params byte[] values)
        {
            if (values.Length == 0) return 0;
            // Bytes are summed into a double accumulator, so the total cannot wrap at 255. An
            // empty array returns 0 instead of throwing.
            return values.Aggregate<byte, double>(0, (current, value) => current + value) / values.Length;
        }

        /// <summary>Gets the average of multiple signed bytes(SBytes)</summary>
        /// <param name="values">The signed bytes to get the average value from</param>
        /// <returns>The average value of the given signed bytes</returns>
        public static double Avg(params sbyte[] values)
        {
            if (values.Length == 0) return 0;
            return values.Aggregate<sbyte, double>(0, (current, value) => current + value) / values.Length;
        }

        /// <summary>Gets the average of multiple unsigned integers(UInts)</summary>
        /// <param name="values">The unsigned integers to get the average value from</param>
        /// <returns>The average value of the given unsigned integers</returns>
        public static double Avg(params uint[] values)
        {
            if (values.Length == 0) return 0;
            return values.Aggregate<uint, double>(0, (current, value) => current + value) / values.Length;
        }

        /// <summary>Gets the average of multiple shorts</summary>
        /// <param name="values">The shorts to get the average value from</param>
        /// <returns>The average value of the given shorts</returns>
        public static double Avg(params short[] values)
        {
            // Enumerable.Average has no short overload, so the selector widens each short to int.
            // An empty array throws, as with the int overload.
            return values.Average(s => s);
        }

        /// <summary>Gets the average of multiple unsigned longs(ULongs)</summary>
        /// <param name="values">The unsigned longs to get the average value from</param>
        /// <returns>The average value of the given unsigned longs</returns>
        public static double Avg(params ulong[] values)
        {
            if (values.Length == 0) return 0;
            // Each ulong is converted to double as it is added, so values above 2^53 are rounded
            // to the nearest representable double.
            return values.Aggregate<ulong, double>(0, (current, value) => current + value) / values.Length;
        }

        /// <summary>Gets the average of multiple unsigned shorts(UShorts)</summary>
        /// <param name="values">The unsigned shorts to get the average value from</param>
        /// <returns>The average value of the given unsigned shorts</returns>
        public static double Avg(params ushort[] values)
        {
            if (values.Length == 0) return 0;
            return values.Aggregate<ushort, double>(0, (current, value) => current + value) / values.Length;
        }

        #endregion

        #region Quartile 

        /// <summary>Gets the <see cref="Quartile"/> from the given float values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(Quartile quartile, params float[] values)
        {
            // A null or empty params array is rejected here, before the call below. That call
            // binds to the IEnumerable<float> extension because its arguments are in the other
            // order.
            if (values == null) throw new ArgumentNullException(nameof(values));
            if (values.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            return GetQuartile(values, quartile);
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given float values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(this IEnumerable<float> values, Quartile quartile)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // OrderBy sorts into a new array, so the caller's sequence is left unchanged and is
            // enumerated only once. Every index below refers to this sorted copy.
            float[] array = values.OrderBy(v => v).ToArray();
            // The length of an IEnumerable is unknown until it is materialised, so the empty check
            // can only come after ToArray. An empty set throws ArgumentException, not a default
            // value.
            if (array.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            switch (quartile)
            {
                case Quartile.Q1:
                    // When the length is a multiple of 4, Q1 is the mean of the elements at
                    // Length/4 − 1 and Length/4. Otherwise it is the single element at Length/4,
                    // rounded down. Example: 8 values average indices 1 and 2; 5 values take index
                    // 1; a single value takes index 0.
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 4))];
                // Same pairing rule as Q1, but split at the middle of the sorted array.
                case Quartile.Median:
                    // For an even length, the median is the mean of the two middle elements at
                    // Length/2 − 1 and Length/2. For an odd length it is the middle element.
                    // Example: 8 values average indices 3 and 4; 5 values take index 2.
                    return
                        array.Length % 2 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 2))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 2) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 2))];
                // Same rule as Q1 at three quarters of the sorted array.
                case Quartile.Q3:
                    // When the length is a multiple of 4, Q3 is the mean of the elements at
                    // 3·Length/4 − 1 and 3·Length/4. Otherwise it is the element at 3·Length/4,
                    // rounded down. Example: 8 values average indices 5 and 6; 6 values take index
                    // 4.
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, ((3 * array.Length) / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))];
                // Reached only by a Quartile value cast from a number outside the named members.
                default:
                    throw new ArgumentOutOfRangeException(nameof(quartile), quartile, null);
            }
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given float values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(Quartile quartile, params double[] values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            if (values.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            return GetQuartile(values, quartile);
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given float values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(this IEnumerable<double> values, Quartile quartile)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // The sorted copy follows the same index rules as the float overload.
            double[] array = values.OrderBy(v => v).ToArray();
            if (array.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            switch (quartile)
            {
                case Quartile.Q1:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 4))];
                case Quartile.Median:
                    return
                        array.Length % 2 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 2))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 2) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 2))];
                case Quartile.Q3:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, ((3 * array.Length) / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))];
                default:
                    throw new ArgumentOutOfRangeException(nameof(quartile), quartile, null);
            }
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given byte values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(Quartile quartile, params byte[] values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            if (values.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            return GetQuartile(values, quartile);
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given byte values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(this IEnumerable<byte> values, Quartile quartile)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // The sorted copy follows the same index rules as the float overload.
            byte[] array = values.OrderBy(v => v).ToArray();
            if (array.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            switch (quartile)
            {
                case Quartile.Q1:
                    // Two bytes are added as int, so a pair such as 200 and 250 sums to 450 and
                    // halves to 225 without wrapping.
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 4))];
                case Quartile.Median:
                    return
                        array.Length % 2 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 2))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 2) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 2))];
                case Quartile.Q3:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, ((3 * array.Length) / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))];
                default:
                    throw new ArgumentOutOfRangeException(nameof(quartile), quartile, null);
            }
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given short values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(Quartile quartile, params short[] values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            if (values.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            return GetQuartile(values, quartile);
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given short values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(this IEnumerable<short> values, Quartile quartile)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // The sorted copy follows the same index rules as the float overload. Paired shorts
            // are added as int, so they do not wrap before halving.
            short[] array = values.OrderBy(v => v).ToArray();
            if (array.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            switch (quartile)
            {
                case Quartile.Q1:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 4))];
                case Quartile.Median:
                    return
                        array.Length % 2 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 2))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 2) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 2))];
                case Quartile.Q3:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, ((3 * array.Length) / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))];
                default:
                    throw new ArgumentOutOfRangeException(nameof(quartile), quartile, null);
            }
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given integer values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(Quartile quartile, params int[] values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            if (values.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            return GetQuartile(values, quartile);
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given integer values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(this IEnumerable<int> values, Quartile quartile)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // The sorted copy follows the same index rules as the float overload.
            int[] array = values.OrderBy(v => v).ToArray();
            if (array.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            switch (quartile)
            {
                case Quartile.Q1:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 4))];
                case Quartile.Median:
                    return
                        array.Length % 2 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 2))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 2) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 2))];
                case Quartile.Q3:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, ((3 * array.Length) / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))];
                default:
                    throw new ArgumentOutOfRangeException(nameof(quartile), quartile, null);
            }
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given long values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(Quartile quartile, params long[] values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            if (values.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            return GetQuartile(values, quartile);
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given long values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(this IEnumerable<long> values, Quartile quartile)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // The sorted copy follows the same index rules as the float overload.
            long[] array = values.OrderBy(v => v).ToArray();
            if (array.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            switch (quartile)
            {
                case Quartile.Q1:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 4))];
                case Quartile.Median:
                    return
                        array.Length % 2 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 2))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 2) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 2))];
                case Quartile.Q3:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, ((3 * array.Length) / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))];
                default:
                    throw new ArgumentOutOfRangeException(nameof(quartile), quartile, null);
            }
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given signed byte values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(Quartile quartile, params sbyte[] values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            if (values.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            return GetQuartile(values, quartile);
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given signed byte values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(this IEnumerable<sbyte> values, Quartile quartile)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // The sorted copy follows the same index rules as the float overload. Paired sbytes
            // are added as int, so −128 and −100 give −114.
            sbyte[] array = values.OrderBy(v => v).ToArray();
            if (array.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            switch (quartile)
            {
                case Quartile.Q1:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 4))];
                case Quartile.Median:
                    return
                        array.Length % 2 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 2))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 2) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 2))];
                case Quartile.Q3:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, ((3 * array.Length) / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))];
                default:
                    throw new ArgumentOutOfRangeException(nameof(quartile), quartile, null);
            }
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given unsigned short values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(Quartile quartile, params ushort[] values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            if (values.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            return GetQuartile(values, quartile);
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given unsigned short values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(this IEnumerable<ushort> values, Quartile quartile)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // The sorted copy follows the same index rules as the float overload. Paired ushorts
            // are added as int, so they do not wrap before halving.
            ushort[] array = values.OrderBy(v => v).ToArray();
            if (array.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            switch (quartile)
            {
                case Quartile.Q1:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 4))];
                case Quartile.Median:
                    return
                        array.Length % 2 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 2))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 2) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 2))];
                case Quartile.Q3:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, ((3 * array.Length) / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))];
                default:
                    throw new ArgumentOutOfRangeException(nameof(quartile), quartile, null);
            }
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given unsigned integer values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(Quartile quartile, params uint[] values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            if (values.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            return GetQuartile(values, quartile);
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given unsigned integer values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(this IEnumerable<uint> values, Quartile quartile)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // The sorted copy follows the same index rules as the float overload.
            uint[] array = values.OrderBy(v => v).ToArray();
            if (array.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            switch (quartile)
            {
                case Quartile.Q1:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 4))];
                case Quartile.Median:
                    return
                        array.Length % 2 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 2))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 2) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 2))];
                case Quartile.Q3:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, ((3 * array.Length) / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))];
                default:
                    throw new ArgumentOutOfRangeException(nameof(quartile), quartile, null);
            }
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given unsigned long values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(Quartile quartile, params ulong[] values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            if (values.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            return GetQuartile(values, quartile);
        }

        /// <summary>Gets the <see cref="Quartile"/> from the given unsigned long values</summary>
        /// <param name="quartile">The <see cref="Quartile"/> to get from the given values</param>
        /// <param name="values">The values to get the <see cref="Quartile"/> from</param>
        /// <returns>The <see cref="Quartile"/> from the given values</returns>
        public static double GetQuartile(this IEnumerable<ulong> values, Quartile quartile)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // The sorted copy follows the same index rules as the float overload.
            ulong[] array = values.OrderBy(v => v).ToArray();
            if (array.Length == 0) throw new ArgumentException("You must give at least 1 value", nameof(values));
            switch (quartile)
            {
                case Quartile.Q1:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 4))];
                case Quartile.Median:
                    return
                        array.Length % 2 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, array.Length / 2))] +
                               array[Math.Max(0, Math.Min(array.Length, (array.Length / 2) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, array.Length / 2))];
                case Quartile.Q3:
                    return
                        array.Length % 4 == 0
                            ? (array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))] +
                               array[Math.Max(0, Math.Min(array.Length, ((3 * array.Length) / 4) - 1))]) / 2d
                            : array[Math.Max(0, Math.Min(array.Length, (3 * array.Length) / 4))];
                default:
                    throw new ArgumentOutOfRangeException(nameof(quartile), quartile, null);
            }
        }

        #endregion

        #region Standard deviation

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(params float[] values)
        {
            // The cast to IEnumerable<float> is what selects the extension overload. Without it,
            // the float[] argument binds to this params method again and recurses without end. A
            // null array passes through and is rejected by the callee.
            return GetStandardDeviation((IEnumerable<float>)values);
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(params float[] values)
        {
            // The cast selects the IEnumerable overload. An uncast float[] would bind back to this
            // method.
            return GetVariance((IEnumerable<float>)values);
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(this IEnumerable<float> values)
        {
            // The square root of the population variance. An empty sequence gives 0.
            return Math.Sqrt(GetVariance(values));
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(this IEnumerable<float> values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            // The sequence is materialised once because it is read twice, first for the mean and
            // then for the sum of squared deviations.
            float[] array = values.ToArray();
            // An empty set returns 0. This check must stay ahead of Avg, because the params
            // float[] Avg uses LINQ Average, which throws on an empty sequence.
            if (array.Length == 0) return 0d;
            // This binds to Avg(params float[]), which returns a float. The mean is widened to
            // double only after it has been averaged.
            double avg = Avg(array);
            // This is population variance: it divides by the count, not count − 1. Example: {1, 2,
            // 3, 4} has mean 2.5, squared deviations 2.25, 0.25, 0.25 and 2.25 summing to 5, so
            // the variance is 5 / 4 = 1.25 and the standard deviation is about 1.118.
            return array.Sum(f => Math.Pow(f - avg, 2)) / array.Length;
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(params double[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetStandardDeviation((IEnumerable<double>)values);
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(params double[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetVariance((IEnumerable<double>)values);
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(this IEnumerable<double> values)
        {
            return Math.Sqrt(GetVariance(values));
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(this IEnumerable<double> values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            double[] array = values.ToArray();
            // Must precede Avg: LINQ Average over an empty double array throws.
            if (array.Length == 0) return 0d;
            double avg = Avg(array);
            return array.Sum(f => Math.Pow(f - avg, 2)) / array.Length;
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(params byte[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetStandardDeviation((IEnumerable<byte>)values);
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(params byte[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetVariance((IEnumerable<byte>)values);
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(this IEnumerable<byte> values)
        {
            return Math.Sqrt(GetVariance(values));
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(this IEnumerable<byte> values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            byte[] array = values.ToArray();
            // The byte Avg would return 0 on empty anyway; this return keeps the result 0 without
            // running the sum.
            if (array.Length == 0) return 0d;
            double avg = Avg(array);
            return array.Sum(f => Math.Pow(f - avg, 2)) / array.Length;
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(params short[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetStandardDeviation((IEnumerable<short>)values);
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(params short[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetVariance((IEnumerable<short>)values);
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(this IEnumerable<short> values)
        {
            return Math.Sqrt(GetVariance(values));
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(this IEnumerable<short> values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            short[] array = values.ToArray();
            // Must precede Avg: the short Avg uses LINQ Average, which throws on empty.
            if (array.Length == 0) return 0d;
            double avg = Avg(array);
            return array.Sum(f => Math.Pow(f - avg, 2)) / array.Length;
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(params int[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetStandardDeviation((IEnumerable<int>)values);
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(params int[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetVariance((IEnumerable<int>)values);
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(this IEnumerable<int> values)
        {
            return Math.Sqrt(GetVariance(values));
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(this IEnumerable<int> values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            int[] array = values.ToArray();
            // Must precede Avg: LINQ Average over an empty int array throws.
            if (array.Length == 0) return 0d;
            double avg = Avg(array);
            return array.Sum(f => Math.Pow(f - avg, 2)) / array.Length;
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(params long[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetStandardDeviation((IEnumerable<long>)values);
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(params long[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetVariance((IEnumerable<long>)values);
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(this IEnumerable<long> values)
        {
            return Math.Sqrt(GetVariance(values));
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(this IEnumerable<long> values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            long[] array = values.ToArray();
            // Must precede Avg: LINQ Average over an empty long array throws.
            if (array.Length == 0) return 0d;
            double avg = Avg(array);
            return array.Sum(f => Math.Pow(f - avg, 2)) / array.Length;
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(params sbyte[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetStandardDeviation((IEnumerable<sbyte>)values);
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(params sbyte[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetVariance((IEnumerable<sbyte>)values);
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(this IEnumerable<sbyte> values)
        {
            return Math.Sqrt(GetVariance(values));
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(this IEnumerable<sbyte> values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            sbyte[] array = values.ToArray();
            if (array.Length == 0) return 0d;
            double avg = Avg(array);
            return array.Sum(f => Math.Pow(f - avg, 2)) / array.Length;
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(params ushort[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetStandardDeviation((IEnumerable<ushort>)values);
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(params ushort[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetVariance((IEnumerable<ushort>)values);
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(this IEnumerable<ushort> values)
        {
            return Math.Sqrt(GetVariance(values));
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(this IEnumerable<ushort> values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            ushort[] array = values.ToArray();
            if (array.Length == 0) return 0d;
            double avg = Avg(array);
            return array.Sum(f => Math.Pow(f - avg, 2)) / array.Length;
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(params uint[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetStandardDeviation((IEnumerable<uint>)values);
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(params uint[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetVariance((IEnumerable<uint>)values);
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(this IEnumerable<uint> values)
        {
            return Math.Sqrt(GetVariance(values));
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(this IEnumerable<uint> values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            uint[] array = values.ToArray();
            if (array.Length == 0) return 0d;
            double avg = Avg(array);
            return array.Sum(f => Math.Pow(f - avg, 2)) / array.Length;
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(params ulong[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetStandardDeviation((IEnumerable<ulong>)values);
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(params ulong[] values)
        {
            // The cast selects the IEnumerable overload; without it, this call binds to itself.
            return GetVariance((IEnumerable<ulong>)values);
        }

        /// <summary>Gets the standard deviation from the given values</summary>
        /// <param name="values">The values to get the standard deviation from</param>
        /// <returns>The standard deviation from the given values</returns>
        public static double GetStandardDeviation(this IEnumerable<ulong> values)
        {
            return Math.Sqrt(GetVariance(values));
        }

        /// <summary>Gets the variance from the given values</summary>
        /// <param name="values">The values to get the variance from</param>
        /// <returns>The variance from the given values</returns>
        public static double GetVariance(this IEnumerable<ulong> values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            ulong[] array = values.ToArray();
            if (array.Length == 0) return 0d;
            double avg = Avg(array);
            // Each ulong is converted to double before subtracting the mean, so no unsigned wrap
            // occurs for values below the mean.
            return array.Sum(f => Math.Pow(f - avg, 2)) / array.Length;
        }

        #endregion

        #endregion

        #region Factorial calculation

        /// <summary>Gets the <see cref="i"/>-th factorialumber e.g : 1! == 1 ; 2! == 2 ; 3! == 6 ; 4! == 24 ; To infinity</summary>
        /// <param name="i">Index of the factorial number, use 1 for 1! the factorial number 1</param>
        /// <returns>The <see cref="i"/>-th factorialumber</returns>
        public static BigInteger Factorial(int i)
        {
            // Only i ≥ 1 is accepted. Zero and negative values throw InvalidOperationException.
            if (i < 1)
                throw new InvalidOperationException("Factorial works on strictly positive integers only");
            if (i == 1)
                return 1;
            // The recursion is one call deep per step down to 1, and the multiplication is in
            // BigInteger, so the product never overflows. Example: 5 gives 5·4·3·2·1 = 120.
            return ((BigInteger)i) * Factorial(i - 1);
        }

        #endregion

        #region IsBetween

        /// <summary>Return true if the int if between the specified boundaries (strict)</summary>
        /// <param name="i">int to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the int is between the specified boundaries</returns>
        public static bool IsBetween(this int i, int a, int b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            // Because && binds tighter than ||, this reads as "strictly inside, or (loose and
            // equal to either bound)". The bounds may come in either order: 5.IsBetween(10, 1) is
            // true. With a == b, strict mode is always false.
            return boundary1 < i && i < boundary2 || !strict && (boundary1 == i || i == boundary2);
        }

        /// <summary>Return true if the long if between the specified boundaries (strict)</summary>
        /// <param name="i">long to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the long is between the specified boundaries</returns>
        public static bool IsBetween(this long i, long a, long b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            return boundary1 < i && i < boundary2 || !strict && (boundary1 == i || i == boundary2);
        }

        /// <summary>Return true if the short if between the specified boundaries (strict)</summary>
        /// <param name="i">short to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the short is between the specified boundaries</returns>
        public static bool IsBetween(this short i, short a, short b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            // Same rule as the int overload, with the bounds compared as shorts.
            return boundary1 < i && i < boundary2 || !strict && (boundary1 == i || i == boundary2);
        }

        /// <summary>Return true if the uint if between the specified boundaries (strict)</summary>
        /// <param name="i">uint to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the uint is between the specified boundaries</returns>
        public static bool IsBetween(this uint i, uint a, uint b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            return boundary1 < i && i < boundary2 || !strict && (boundary1 == i || i == boundary2);
        }

        /// <summary>Return true if the ulong if between the specified boundaries (strict)</summary>
        /// <param name="i">ulong to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the ulong is between the specified boundaries</returns>
        public static bool IsBetween(this ulong i, ulong a, ulong b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            return boundary1 < i && i < boundary2 || !strict && (boundary1 == i || i == boundary2);
        }

        /// <summary>Return true if the ushort if between the specified boundaries (strict)</summary>
        /// <param name="i">ushort to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the ushort is between the specified boundaries</returns>
        public static bool IsBetween(this ushort i, ushort a, ushort b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            return boundary1 < i && i < boundary2 || !strict && (boundary1 == i || i == boundary2);
        }

        /// <summary>Return true if the byte if between the specified boundaries (strict)</summary>
        /// <param name="i">byte to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the byte is between the specified boundaries</returns>
        public static bool IsBetween(this byte i, byte a, byte b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            return boundary1 < i && i < boundary2 || !strict && (boundary1 == i || i == boundary2);
        }

        /// <summary>Return true if the sbyte if between the specified boundaries (strict)</summary>
        /// <param name="i">sbyte to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the sbyte is between the specified boundaries</returns>
        public static bool IsBetween(this sbyte i, sbyte a, sbyte b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            return boundary1 < i && i < boundary2 || !strict && (boundary1 == i || i == boundary2);
        }

        /// <summary>Return true if the decimal if between the specified boundaries (strict)</summary>
        /// <param name="i">decimal to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the decimal is between the specified boundaries</returns>
        public static bool IsBetween(this decimal i, decimal a, decimal b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            // Same rule as the int overload. Decimal has no NaN, so every value is comparable.
            return boundary1 < i && i < boundary2 || !strict && (boundary1 == i || i == boundary2);
        }

        /// <summary>Return true if the double if between the specified boundaries (strict)</summary>
        /// <param name="i">double to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the double is between the specified boundaries</returns>
        public static bool IsBetween(this double i, double a, double b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            // Any comparison with NaN is false, so a NaN value or bound is never between, in
            // either mode.
            return strict ? boundary1 < i && i < boundary2 : boundary1 <= i && i <= boundary2;
        }

        /// <summary>Return true if the float if between the specified boundaries (strict)</summary>
        /// <param name="i">float to check</param>
        /// <param name="a">First boundary</param>
        /// <param name="b">Second boundary</param>
        /// <param name="strict">define if the comparaison is strict (a&lt;i&lt;b) or loose (a&lt;=i&lt;=b)</param>
        /// <returns>True if the float is between the specified boundaries</returns>
        public static bool IsBetween(this float i, float a, float b, bool strict = true)
        {
            var boundary1 = Math.Min(a, b);
            var boundary2 = Math.Max(a, b);
            // Same NaN rule as the double overload: any comparison with NaN is false.
            return strict ? boundary1 < i && i < boundary2 : boundary1 <= i && i <= boundary2;
        }

        #endregion

        #region IsSetEquals

        /// <summary>Make sure that the given int is between the given boundaries</summary>
        /// <param name="i">int to check</param>
        /// <param name="boundary1">First boundary</param>
        /// <param name="boundary2">Second boundary</param>
        /// <returns>The int <see cref="i"/> that is equal or between the given boundaries</returns>
        public static int Limit(this int i, int boundary1, int boundary2)
        {
            var bor = Math.Min(boundary1, boundary2);
            // Clamps i into the range between the two bounds, which may be given in either order.
            // Example: 15.Limit(10, 0) gives 10, -3.Limit(10, 0) gives 0, and 4 stays 4.
            return Math.Min(Math.Max(boundary1, boundary2), Math.Max(bor, i));
        }

        /// <summary>Make sure that the given double is between the given boundaries</summary>
        /// <param name="i">double to check</param>
        /// <param name="boundary1">First boundary</param>
        /// <param name="boundary2">Second boundary</param>
        /// <returns>The double <see cref="i"/> that is equal or between the given boundaries</returns>
        public static double Limit(this double i, double boundary1, double boundary2)
        {
            var bor = Math.Min(boundary1, boundary2);
            // Math.Max and Math.Min return NaN when either operand is NaN, so a NaN input comes
            // back as NaN, not as a bound.
            return Math.Min(Math.Max(boundary1, boundary2), Math.Max(bor, i));
        }

        /// <summary>Make sure that the given byte is between the given boundaries</summary>
        /// <param name="i">byte to check</param>
        /// <param name="boundary1">First boundary</param>
        /// <param name="boundary2">Second boundary</param>
        /// <returns>The byte <see cref="i" /> that is equal or between the given boundaries</returns>
        public static byte Limit(this byte i, byte boundary1, byte boundary2)
        {
            var bor = Math.Min(boundary1, boundary2);
            return Math.Min(Math.Max(boundary1, boundary2), Math.Max(bor, i));
        }

        /// <summary>Make sure that the given short is between the given boundaries</summary>
        /// <param name="i">short to check</param>
        /// <param name="boundary1">First boundary</param>
        /// <param name="boundary2">Second boundary</param>
        /// <returns>The short <see cref="i" /> that is equal or between the given boundaries</returns>
        public static short Limit(this short i, short boundary1, short boundary2)
        {
            var bor = Math.Min(boundary1, boundary2);
            return Math.Min(Math.Max(boundary1, boundary2), Math.Max(bor, i));
        }

        /// <summary>Make sure that the given long is between the given boundaries</summary>
        /// <param name="i">long to check</param>
        /// <param name="boundary1">First boundary</param>
        /// <param name="boundary2">Second boundary</param>
        /// <returns>The long <see cref="i" /> that is equal or between the given boundaries</returns>
        public static long Limit(this long i, long boundary1, long boundary2)
        {
            var bor = Math.Min(boundary1, boundary2);
            return Math.Min(Math.Max(boundary1, boundary2), Math.Max(bor, i));
        }

        /// <summary>Make sure that the given float is between the given boundaries</summary>
        /// <param name="i">float to check</param>
        /// <param name="boundary1">First boundary</param>
        /// <param name="boundary2">Second boundary</param>
        /// <returns>The float <see cref="i" /> that is equal or between the given boundaries</returns>
        public static float Limit(this float i, float boundary1, float boundary2)
        {
            var bor = Math.Min(boundary1, boundary2);
            return Math.Min(Math.Max(boundary1, boundary2), Math.Max(bor, i));
        }

        /// <summary>Make sure that the given decimal is between the given boundaries</summary>
        /// <param name="i">decimal to check</param>
        /// <param name="boundary1">First boundary</param>
        /// <param name="boundary2">Second boundary</param>
        /// <returns>The decimal <see cref="i" /> that is equal or between the given boundaries</returns>
        public static decimal Limit(this decimal i, decimal boundary1, decimal boundary2)
        {
            var bor = Math.Min(boundary1, boundary2);
            return Math.Min(Math.Max(boundary1, boundary2), Math.Max(bor, i));
        }

        #endregion

        #region Perpendiculars

        /// <summary>Gets the clockwise rotation perpendicular of the vector</summary>
        /// <param name="vector2">The vector of which to construct the perpendicular vector</param>
        /// <returns>The clockwise perpendicular vector</returns>
        public static Vector2 PerpendicularClockwise(this Vector2 vector2)
        {
            // Maps (x, y) to (y, −x), which keeps the length. Example: (1, 0) becomes (0, −1), a
            // clockwise quarter turn when the y axis points up; on a y-down screen it appears
            // counter-clockwise.
            return new Vector2(vector2.Y, -vector2.X);
        }

        /// <summary>Gets the counter clockwise rotation perpendicular of the vector</summary>
        /// <param name="vector2">The vector of which to construct the perpendicular vector</param>
        /// <returns>The counter clockwise perpendicular vector</returns>
        public static Vector2 PerpendicularCounterClockwise(this Vector2 vector2)
        {
            // Maps (x, y) to (−y, x), the opposite of PerpendicularClockwise. Example: (1, 0)
            // becomes (0, 1).
            return new Vector2(-vector2.Y, vector2.X);
        }

        /// <summary>Gets the point in a specified direction with the specified size starting from a specified point</summary>
        /// <param name="vector2">The vector direction to get the point on</param>
        /// <param name="originPoint">The origin point from which to calculate the new point</param>
        /// <param name="length">The length between the origin point and the new point</param>
        /// <returns>The new point</returns>
        public static (float x, float y) GetPoint(this Vector2 vector2, (float x, float y) originPoint,
            float length)
        {
            // The scale factor rescales the direction to the requested length. Example: direction
            // (3, 4) has length 5, so with origin (1, 1) and length 10, f = 2 and the point is (7,
            // 9). A zero vector divides by zero in float, which does not throw, and the point
            // comes out as NaN.
            var f = length / vector2.Length();
            return (originPoint.x + vector2.X * f, originPoint.y + vector2.Y * f);
        }

        /// <summary>Gets the point that is the closest to the initial point from a direction</summary>
        /// <param name="vector2">The vector direction to get the point from</param>
        /// <param name="originPoint">The origin point from which to calculate the new point</param>
        /// <returns>The new point</returns>
        public static (float x, float y) GetPoint(this Vector2 vector2, (float x, float y) originPoint)
        {
            // Passing the vector's own length makes the factor 1, so the result is the origin
            // moved by the vector itself, up to float rounding. A zero vector still yields NaN
            // coordinates.
            return vector2.GetPoint(originPoint, vector2.Length());
        }

        #endregion

        #region More mathematical operations

        #region Pythagore

        /// <summary>
        /// Nested static class, so callers reach it as ExtendMath.Pythagoras.Hypothenuse.
        /// </summary>
        public static class Pythagoras
        {
            /// <summary>Gets the hypotenuse using opposite and adjacent lengths</summary>
            /// <param name="a">The first length of the right-angled triangle</param>
            /// <param name="b">The second length of the right-angled triangle</param>
            /// <returns>The Hypothenuse of the right-angled triangle</returns>
            public static double Hypothenuse(double a, double b)
            {
                // Example: sides 3 and 4 give √(9 + 16) = 5.
                return Math.Sqrt((a * a) + (b * b));
            }
        }

        #endregion

        #region Al Kashi's theorem

        /// <summary>
        /// Nested static class holding the law of cosines, called as ExtendMath.AlKashi.Length.
        /// </summary>
        public static class AlKashi
        {
            /// <summary>
            /// Returns the side opposite the angle between sides a and b. The angle is in radians,
            /// as Math.Cos expects.
            /// </summary>
            public static double Length(double a, double b, double angleFromAToB)
            {
                // c² = a² + b² − 2ab·cos γ. Example: a = 3, b = 4 gives 5 at π/2, 1 at 0 and 7 at
                // π.
                return Math.Sqrt((a * a) + (b * b) - 2 * a * b * Math.Cos(angleFromAToB));
            }
        }

        #endregion

        /// <summary>Gets the nth root of A</summary>
        /// <param name="A">The number to get the nth root</param>
        /// <param name="N">The nth root to get from A</param>
        public static double NthRoot(double A, int N)
        {
            // The 1D keeps 1/N in floating point; with integer division, 1/3 would be 0 and every
            // root would return 1. Example: A = 27, N = 3 gives about 3. A negative A gives NaN
            // from Math.Pow, even for odd N.
            return Math.Pow(A, 1D / N);
        }

        #endregion

        #region Binomial distribution

        /// <summary>
        /// Computes C(n, k) through base-10 logarithms, so the running value stays a small sum
        /// instead of a product that could grow past long before the division. Example: n = 5, k =
        /// 2 gives log10(5) + log10(4) − log10(1) − log10(2) = log10(10) = 1, and 10^1 = 10.
        /// </summary>
        public static long BinomialCoef(long n, long k)
        {
            double result = 0.0;
            // Each pass adds log10 of one numerator factor (n − i) and subtracts log10 of one
            // denominator factor (i + 1), so after k passes the sum is log10 of n·(n−1)…(n−k+1) /
            // k!. With k = 0 the loop is skipped, the sum stays 0 and the result is 10^0 = 1.
            for (long i = 0; i < k; ++i)
            {
                // The long difference is held in a double before Math.Log10. When k equals n + 1,
                // this factor reaches 0, Log10 gives negative infinity, and the final power
                // becomes 0.
                double cur_log_arg = n - i;
                result += Math.Log10(cur_log_arg);
                cur_log_arg = i + 1;
                result -= Math.Log10(cur_log_arg);
            }
            // The log sum is only approximate, so Math.Round brings 10^result back to the nearest
            // whole count before the cast. Without it, a value like 9.999999 would truncate to 9.
            return (long)Math.Round(Math.Pow(10, result));
        }

        /// <summary>
        /// Probability of exactly successCount successes in tries independent attempts, each
        /// succeeding with probability chance. The int arguments widen to long for BinomialCoef.
        /// </summary>
        public static double Binomial(int successCount, int tries, double chance)
        {
            int n = tries;
            int k = successCount;
            double p = chance;
            // This is the binomial probability of exactly k successes in n tries: C(n, k) · p^k ·
            // (1 − p)^(n − k). Example: 2 successes in 4 tries at 0.5 gives 6 · 0.25 · 0.25 =
            // 0.375.
            return BinomialCoef(n, k) * Math.Pow(p, k) * Math.Pow(1 - p, n - k);
        }
        #endregion
    }
}
