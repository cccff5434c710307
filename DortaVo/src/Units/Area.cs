using System.Runtime.CompilerServices;

namespace DortaVo.Units
{
    /// <summary>
    /// Represents area
    /// </summary>
    public struct Area
    {
        /// <summary>
        /// Stored in square metres, and every other unit is derived from this value. Each metric
        /// step is a factor of 100, so 1 m² is 10,000 cm² and 1,000,000 mm². Imperial units use
        /// integer ratios: SquareFoot is m²·10000/929, so 1 m² gives about 10.764 ft², and
        /// SquareInch is mm²·100/64516, about 1550 in².
        /// </summary>
        private decimal _squareMeter;

        /// <summary>
        /// Gets <see cref="Area" /> in m² (square meters)
        /// </summary>
        public decimal SquareMeter => _squareMeter;

        /// <summary>
        /// Gets <see cref="Area" /> in mm² (square millimeters)
        /// </summary>
        public decimal SquareMillimeter => SquareCentimeter * 100;

        /// <summary>
        /// Gets <see cref="Area" /> in cm² (square centimeters)
        /// </summary>
        public decimal SquareCentimeter => SquareDecimeter * 100;

        /// <summary>
        /// Gets <see cref="Area" /> in dm² (square decimeters)
        /// </summary>
        public decimal SquareDecimeter => SquareMeter * 100;

        /// <summary>
        /// Gets <see cref="Area" /> in dam² (square decameters)
        /// </summary>
        public decimal SquareDecameter => SquareMeter / 100;

        /// <summary>
        /// Gets <see cref="Area" /> in hm² (square hectometers)
        /// </summary>
        public decimal SquareHectometer => SquareDecameter / 100;

        /// <summary>
        /// Gets <see cref="Area" /> in km² (square kilometers)
        /// </summary>
        public decimal SquareKilometer => SquareHectometer / 100;


        /// <summary>
        /// Centiare<br /> 1ca = 1m²
        /// </summary>
        public decimal Centiare => SquareMeter;

        /// <summary>
        /// Are<br /> 1a = 1dam²
        /// </summary>
        public decimal Are => SquareDecameter;

        /// <summary>
        /// Hectare<br /> 1ha = 100a = 1hm²
        /// </summary>
        public decimal Hectare => SquareHectometer;

        /// <summary>
        /// Acre<br /> 1ac = 4046.8564224 m²
        /// </summary>
        public decimal Acre => SquareMeter / 4046;

        /// <summary>
        /// Square yard<br /> 1yd² = 0.83612736m² 
        /// </summary>
        public decimal SquareYard => SquareMeter * 10000 / 8361;

        /// <summary>
        /// Square foot <br />1ft² = 0.09290304m²
        /// </summary>
        public decimal SquareFoot => SquareMeter * 10000 / 929;

        /// <summary>
        /// Square inch<br /> 1in²= 6.4516cm² = 645.16mm²
        /// </summary>
        public decimal SquareInch => SquareMillimeter * 100 / 64516;


        /// <summary>
        /// Private constructor. Values come from FromSquareMeter, the operators or GetDisc, and
        /// default(Area) is zero.
        /// </summary>
        private Area(decimal squareMeter) => _squareMeter = squareMeter;

        /// <summary>
        /// Creates new instance of <see cref="Area" /> using square meters (m²)
        /// </summary>
        /// <param name="squareMeter">Square meter / meter * meter</param>
        public static Area FromSquareMeter(decimal squareMeter) => new Area(squareMeter);

        /// <summary>
        /// Returns disc area using its radius
        /// </summary>
        /// <param name="distance">Radius</param>
        public static Area GetDisc(Distance distance) => FromSquareMeter(ExtendMath.DecimalPI * distance.Meters * distance.Meters);

        /// <summary>
        /// Area times length gives volume in cubic metres: 2 m² × 3 m gives 6 m³.
        /// </summary>
        public static Volume operator *(Area area, Distance distance) => Volume.FromCubicMeter(area.SquareMeter * distance.Meters);
        public static Volume operator *(Distance distance, Area area) => Volume.FromCubicMeter(area.SquareMeter * distance.Meters);
        public static Area operator *(decimal d, Area a) => a * d;

        /// <summary>
        /// Decimal arithmetic throws OverflowException instead of wrapping for very large products.
        /// </summary>
        public static Area operator *(Area area, decimal d) => FromSquareMeter(area.SquareMeter * d);


        /// <summary>
        /// Decimal division by a zero distance or zero area throws DivideByZeroException.
        /// </summary>
        public static Distance operator /(Area area, Distance distance) => Distance.FromMeters(area.SquareMeter / distance.Meters);

        public static decimal operator /(Area area, Area area2) => area.SquareMeter / area2.SquareMeter;

        public static bool operator <(Area area, Area area2) => area.SquareMeter < area2.SquareMeter;

        public static bool operator >(Area area, Area area2) => area.SquareMeter > area2.SquareMeter;

        public static Area operator +(Area area, Area area2) => new Area(area.SquareMeter + area2.SquareMeter);

        public static Area operator -(Area area, Area area2) => FromSquareMeter(area.SquareMeter - area2.SquareMeter);

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Decimal equality ignores trailing zeros, so 1.0 m² equals 1.00 m².
            if (obj is Area p)
            {
                return this.Equals(p);
            }
            // ValueType.Equals returns false for null or for an object of another type.
            return base.Equals(obj);
        }

        /// <inheritdoc />
        public bool Equals(Area other)
        {
            return _squareMeter == other._squareMeter;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return _squareMeter.GetHashCode();
        }
    }
}
