/*
 * Checks ExtendMath's statistics, number helpers and geometry against values worked by hand,
 * including empty input, NaN and out-of-range arguments. Only static and extension methods are
 * called, so the tests share no state.
 */
using System;
using System.Numerics;
using DortaVo;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class ExtendMathTests
    {
        [Fact]
        public void Statistics_OfASample()
        {
            double[] values = { 7, 1, 5, 3, 2, 8, 4, 6 };
            Assert.Equal(4.5, ExtendMath.Avg(values));
            // Sorted, the eight values are 1..8, and each quartile is the average of two
            // neighbours: Q1 = (2+3)/2, median = (4+5)/2, Q3 = (6+7)/2.
            Assert.Equal(2.5, values.GetQuartile(Quartile.Q1));
            Assert.Equal(4.5, values.GetQuartile(Quartile.Median));
            Assert.Equal(6.5, values.GetQuartile(Quartile.Q3));
            // Variance divides by n: the squared deviations from 4.5 sum to 42, and 42 / 8 = 5.25.
            Assert.Equal(5.25, values.GetVariance(), 10);
            Assert.Equal(Math.Sqrt(5.25), values.GetStandardDeviation(), 10);
        }

        [Fact]
        public void Quartiles_IndexRuleForOddCountsAndEmptySets()
        {
            int[] five = { 50, 10, 40, 20, 30 };
            // With five values sorted as 10..50, the quartiles are single elements, not averages:
            // those at positions 1, 2 and 3.
            Assert.Equal(20, five.GetQuartile(Quartile.Q1));
            Assert.Equal(30, five.GetQuartile(Quartile.Median));
            Assert.Equal(40, five.GetQuartile(Quartile.Q3));
            // A single value is its own Q3.
            Assert.Equal(5, ExtendMath.GetQuartile(Quartile.Q3, 5f));

            Assert.Throws<ArgumentException>(() => new double[0].GetQuartile(Quartile.Median));
            Assert.Throws<ArgumentException>(() => ExtendMath.GetQuartile(Quartile.Q1, new float[0]));
            Assert.Throws<ArgumentOutOfRangeException>(() => five.GetQuartile((Quartile)7));
            // Empty input throws for quartiles but gives 0 variance. Avg of an empty byte array
            // returns 0, while an empty int array throws.
            Assert.Equal(0, new double[0].GetVariance());
            Assert.Equal(0, ExtendMath.Avg(new byte[0]));
            Assert.Throws<InvalidOperationException>(() => ExtendMath.Avg(new int[0]));
        }

        [Fact]
        public void NumberHelpers()
        {
            Assert.Equal(new BigInteger(120), ExtendMath.Factorial(5));
            // IsBetween accepts its bounds in either order and excludes them unless its third
            // argument is false.
            Assert.True(5.IsBetween(10, 1));
            Assert.False(10.IsBetween(1, 10));
            Assert.True(10.IsBetween(1, 10, false));
            // Limit takes the maximum first, then the minimum.
            Assert.Equal(10, 15.Limit(10, 0));
            Assert.Equal(0, (-3).Limit(10, 0));
            Assert.Equal(3, ExtendMath.NthRoot(27, 3), 10);
            Assert.Equal(10, ExtendMath.BinomialCoef(5, 2));
            // Two successes in four trials at p = 0.5 give C(4,2) × 0.5^4 = 6/16 = 0.375.
            Assert.Equal(0.375, ExtendMath.Binomial(2, 4, 0.5), 10);
        }

        [Fact]
        public void NumberHelpers_EdgeCases()
        {
            // Factorial rejects 0 with InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => ExtendMath.Factorial(0));
            Assert.False(double.NaN.IsBetween(0, 1, false));
            Assert.True(double.IsNaN(double.NaN.Limit(0, 1)));
            Assert.Equal(1, ExtendMath.BinomialCoef(7, 0));
            // Choosing more items than exist yields 0.
            Assert.Equal(0, ExtendMath.BinomialCoef(3, 4));
        }

        [Fact]
        public void Geometry()
        {
            var vector = new Vector2(3, 4);
            // For (3, 4), the clockwise perpendicular is (y, -x) and the counter-clockwise one is
            // (-y, x).
            Assert.Equal(new Vector2(4, -3), vector.PerpendicularClockwise());
            Assert.Equal(new Vector2(-4, 3), vector.PerpendicularCounterClockwise());
            // From (1, 1), the point moves along the unit vector (0.6, 0.8) by the given length:
            // 10 gives (7, 9). Without a length, the point moves by the vector itself, to (4, 5).
            Assert.Equal((7f, 9f), vector.GetPoint((1f, 1f), 10));
            Assert.Equal((4f, 5f), vector.GetPoint((1f, 1f)));
            // A zero vector has no direction, so the point comes out NaN.
            Assert.True(float.IsNaN(Vector2.Zero.GetPoint((1f, 1f), 2).x));
            Assert.Equal(5, ExtendMath.Pythagoras.Hypothenuse(3, 4), 10);
            // Law of cosines: at a right angle 3 and 4 give 5, and at π the sides add up to 7.
            Assert.Equal(5, ExtendMath.AlKashi.Length(3, 4, Math.PI / 2), 10);
            Assert.Equal(7, ExtendMath.AlKashi.Length(3, 4, Math.PI), 10);
        }
    }
}
