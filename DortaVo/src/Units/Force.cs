namespace DortaVo.Units
{
    /// <summary>
    /// Represents force
    /// </summary>
    public struct Force
    {
        /// <summary>
        /// Stored in newtons. GetKineticEnergy computes ½·m·v² from kilograms and metres per
        /// second: 2 kg at 3 m/s gives 9.
        /// </summary>
        private decimal _newtons;
        /// <summary>
        /// Construct new Force
        /// </summary>
        /// <param name="newtons">Value in newtons</param>
        public Force(decimal newtons) => _newtons = newtons;

        /// <summary>
        /// Gets kinetic energy of moving body by its speed and mass
        /// </summary>
        public static Force GetKineticEnergy(Mass mass, Speed speed) =>
            new Force(mass.Kilogram * speed.MeterPerSeconds * speed.MeterPerSeconds * 0.5M);
    }
}
