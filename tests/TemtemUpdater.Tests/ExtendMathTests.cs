using System;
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
            Assert.Equal(2.5, values.GetQuartile(Quartile.Q1));
            Assert.Equal(4.5, values.GetQuartile(Quartile.Median));
            Assert.Equal(6.5, values.GetQuartile(Quartile.Q3));
            Assert.Equal(5.25, values.GetVariance(), 10);
            Assert.Equal(Math.Sqrt(5.25), values.GetStandardDeviation(), 10);
        }
    }
}
