/*
 * Tests the unit types: their factories and unit getters, arithmetic between quantities that
 * yields another quantity type, comparisons, and division by a zero quantity.
 */
using System;
using DortaVo.Units;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class UnitsTests
    {
        [Fact]
        public void Units_FactoriesGettersAndOperators()
        {
            Volume volume = Area.FromSquareMeter(2) * Distance.FromMeters(3);
            Assert.Equal(6m, volume.CubicMeter);
            Speed speed = Distance.FromMeters(6) / TimeSpan.FromSeconds(2);
            Assert.Equal(3m, speed.MeterPerSeconds);
            // Kinetic energy here is half the mass times the speed squared: 0.5 × 2 × 3² = 9.
            Assert.Equal(new Force(9m), Force.GetKineticEnergy(Mass.FromKiloGram(2), speed));

            var grain = Mass.FromGrain(1);
            Assert.Equal(1m, grain.Grain);
            Assert.Equal(64.79891m, grain.Milligram);

            Assert.Equal(6m, (Distance.FromMeters(2) * Distance.FromMeters(3)).SquareMeter);
            Assert.Equal(2m, (Area.FromSquareMeter(6) / Distance.FromMeters(3)).Meters);
            Assert.Equal(0.0254m, Distance.FromInches(1).Meters);
            Assert.Equal(10000m, Area.FromSquareMeter(1).SquareCentimeter);
            // Frequency getters return doubles, so GHz is compared to 10 decimal places.
            Assert.Equal(2.4, Frequency.FromHz(2400000000).GHz, 10);
        }

        [Fact]
        public void Units_ComparisonsAndZeroDivisors()
        {
            Assert.True(Distance.FromCentiMeters(100) >= Distance.FromMeters(1));
            Assert.True(Area.FromSquareMeter(1) < Area.FromSquareMeter(2));
            // Decimal equality ignores trailing zeros, so 1.0 and 1.00 compare equal.
            Assert.Equal(Area.FromSquareMeter(1.0m), Area.FromSquareMeter(1.00m));
            // A difference of 1e-12 MHz is expected not to count as greater.
            Assert.True(Frequency.FromMHz(1 + 1e-12) <= Frequency.FromMHz(1));
            Assert.False(Frequency.FromMHz(1) < Frequency.FromMHz(1));

            // Dividing by a zero distance or a zero TimeSpan throws DivideByZeroException.
            Assert.Throws<DivideByZeroException>(() => Distance.FromMeters(1) / Distance.FromMeters(0));
            Assert.Throws<DivideByZeroException>(() => Distance.FromMeters(1) / TimeSpan.Zero);
        }
    }
}
