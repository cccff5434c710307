using System;

namespace DortaVo.Units
{
    /// <summary>
    /// Represents speed
    /// </summary>
    public struct Speed
    {
        /// <summary>
        /// Stored in metres per second. A zero time span throws DivideByZeroException.
        /// </summary>
        private decimal _meterPerSeconds;

        /// <summary>
        /// Gets value in m/s
        /// </summary>
        public decimal MeterPerSeconds => _meterPerSeconds;

        /// <summary>
        /// Construct new Speed from a distance covered in a time span
        /// </summary>
        public Speed(Distance distance, TimeSpan timeSpan) => _meterPerSeconds = distance.Meters / (decimal)timeSpan.TotalSeconds;
    }
}
