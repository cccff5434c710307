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
            Assert.Equal(new Force(9m), Force.GetKineticEnergy(Mass.FromKiloGram(2), speed));

            var grain = Mass.FromGrain(1);
            Assert.Equal(1m, grain.Grain);
            Assert.Equal(64.79891m, grain.Milligram);
        }
    }
}
