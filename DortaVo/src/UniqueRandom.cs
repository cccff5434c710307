using System;

namespace DortaVo
{
    /// <summary>
    /// Random class
    /// </summary>
    public static class UniqueRandom
    {
        /// <summary>
        /// One Random is shared by every caller and seeded once. On .NET Framework, separate
        /// instances created within the same clock tick produce the same sequence, and sharing one
        /// instance avoids that. NextBool(probability) is never true for 0 and always true for 1 or
        /// more, because NextDouble stays below 1.
        /// </summary>
        private static readonly Random Random = new Random();

        /// <summary>
        /// Returns a non-negative random number
        /// </summary>
        /// <returns></returns>
        public static int Next() =>Random.Next();


        /// <summary>
        /// Returns a non-negative random number less than the specified maximum
        /// </summary>
        /// <param name="maxValue">The exclusive upper bound of the random number to be generated</param>
        /// <returns></returns>
        public static int Next(int maxValue) =>Random.Next(maxValue);

        /// <summary>
        /// Returns random number the within a specified range
        /// </summary>
        public static int Next(int minvalue, int maxValue) =>Random.Next(minvalue, maxValue);

        /// <summary>
        /// Fills the elements of a specified array of bytes with random numbers.
        /// </summary>
        /// <param name="buffer">An array of bytes to contain random numbers.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public static void NextBytes(byte[] buffer) =>Random.NextBytes(buffer);

        /// <summary>
        /// Returns a random number between 0.0 and 1.0
        /// </summary>
        public static double NextDouble() =>Random.NextDouble();

        /// <summary>
        /// Returns a random boolean
        /// </summary>
        public static bool NextBool() =>NextDouble() > 0.5;

        /// <summary>
        /// Returns a random boolean based on probability
        /// </summary>
        public static bool NextBool(double probability) => NextDouble() < probability;
    }
}
