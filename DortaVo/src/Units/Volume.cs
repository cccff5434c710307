namespace DortaVo.Units
{
    /// <summary>
    /// Represents volume
    /// </summary>
    public struct Volume
    {
        /// <summary>
        /// Stored in cubic metres.
        /// </summary>
        private decimal _cubicMeter;

        /// <summary>
        /// Gets <see cref="Volume" /> in m³ (cubic meters)
        /// </summary>
        public decimal CubicMeter => _cubicMeter;

        private Volume(decimal cubicMeter) => _cubicMeter = cubicMeter;

        /// <summary>
        /// Creates new instance of <see cref="Volume" /> using cubic meters (m³)
        /// </summary>
        public static Volume FromCubicMeter(decimal cubicMeter) => new Volume(cubicMeter);
    }
}
