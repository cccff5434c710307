using System;
using System.Runtime.CompilerServices;

namespace DortaVo.Units
{
    /// <summary>
    /// Represents distance
    /// </summary>
    public struct Distance
    {
        /// <summary>
        /// Stored in metres. Metric units are powers of ten. Inch is cm·100/254, so 1 m gives about
        /// 39.37 in, 3.281 ft and 1.094 yd. Miles divides metres by 1609. The factories use
        /// matching ratios: FromInches(1) gives 0.0254 m, FromFeet(1) 0.3048 m, FromYards(1094)
        /// 1000 m, FromMiles(1) 1609 m.
        /// </summary>
        private decimal _meters;

        /// <summary>
        /// Gets value in km
        /// </summary>
        public decimal KiloMeters => _meters / 1000;

        /// <summary>
        /// Gets value in hm
        /// </summary>
        public decimal HectoMeters => _meters / 100;

        /// <summary>
        /// Gets value in dam
        /// </summary>
        public decimal DecaMeters => _meters / 10;

        /// <summary>
        /// Gets value in m
        /// </summary>
        public decimal Meters => _meters;

        /// <summary>
        /// Gets value in dm
        /// </summary>
        public decimal DeciMeters => _meters * 10;

        /// <summary>
        /// Gets value in cm
        /// </summary>
        public decimal CentiMeters => _meters * 100;

        /// <summary>
        /// Gets value in mm
        /// </summary>
        public decimal MilliMeters => _meters * 1000;

        /// <summary>
        /// Gets value in miles
        /// </summary>
        public decimal Miles => KiloMeters * 1000 / 1609;

        /// <summary>
        /// Gets value in yards
        /// </summary>
        public decimal Yard => Feet / 3;

        /// <summary>
        /// Gets value in ft
        /// </summary>
        public decimal Feet => Inch / 12;

        /// <summary>
        /// Gets value in hands
        /// </summary>
        public decimal Hand => Inch / 4;

        /// <summary>
        /// Gets value in inches
        /// </summary>
        public decimal Inch => CentiMeters * 100 / 254;

        /// <summary>
        /// Construct new Distance
        /// </summary>
        /// <param name="meters">Value in m</param>
        public Distance(decimal meters) => _meters = meters;

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using km
        /// </summary>
        public static Distance FromKiloMeters(decimal km) => new Distance(km * 1000);

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using hm
        /// </summary>
        public static Distance FromHectoMeters(decimal hm) => new Distance(hm * 100);

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using dam
        /// </summary>
        public static Distance FromDecaMeters(decimal dam) => new Distance(dam * 10);

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using m
        /// </summary>
        public static Distance FromMeters(decimal m) => new Distance(m);

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using dm
        /// </summary>
        public static Distance FromDeciMeters(decimal dm) => new Distance(dm / 10);

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using cm
        /// </summary>
        public static Distance FromCentiMeters(decimal cm) => new Distance(cm / 100);

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using mm
        /// </summary>
        public static Distance FromMilliMeters(decimal mm) => new Distance(mm / 1000);

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using inches
        /// </summary>
        public static Distance FromInches(decimal inch) => new Distance(inch * 254 / 100 / 100);

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using feets
        /// </summary>
        public static Distance FromFeet(decimal ft) => new Distance(ft * 3048 / 10000);

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using yards
        /// </summary>
        public static Distance FromYards(decimal yards) => new Distance(yards / 1094 * 1000);

        /// <summary>
        /// Creates new instance of <see cref="Distance"/> using miles
        /// </summary>
        public static Distance FromMiles(decimal miles) => new Distance(miles * 1609 / 1000 * 1000);

        /// <summary>
        /// Returns perimeter of disc, using its radius
        /// </summary>
        public static Distance GetPerimeter(Distance radius) => new Distance(radius.Meters * 2 * ExtendMath.DecimalPI);

        public static Distance operator +(Distance distance1, Distance distance2) =>
            new Distance(distance1._meters + distance2._meters);

        public static Distance operator -(Distance distance1, Distance distance2) =>
            new Distance(distance1._meters - distance2._meters);

        /// <summary>
        /// The ratio has no unit: 6 m / 2 m gives 3. A zero divisor throws DivideByZeroException,
        /// here and in the scalar division below.
        /// </summary>
        public static decimal operator /(Distance distance1, Distance distance2) =>
            distance1._meters / distance2._meters;

        public static Distance operator /(Distance d, decimal value) => new Distance(d._meters / value);


        /// <summary>
        /// Length times length gives area: 2 m × 3 m gives 6 m².
        /// </summary>
        public static Area operator *(Distance distance1, Distance distance2) =>
            Area.FromSquareMeter(distance1._meters * distance2._meters);

        /// <summary>
        /// Scaling by a decimal throws OverflowException for results beyond the decimal range.
        /// </summary>
        public static Distance operator *(Distance d, decimal value) => new Distance(d._meters * value);

        public static Distance operator *(decimal value, Distance d) => new Distance(d._meters * value);

        public static bool operator <(Distance distance1, Distance distance2) =>
            distance1._meters < distance2._meters;

        public static bool operator >(Distance distance1, Distance distance2) =>
            distance1._meters > distance2._meters;

        public static bool operator <=(Distance distance1, Distance distance2) =>
            distance1._meters <= distance2._meters;

        public static bool operator >=(Distance distance1, Distance distance2) =>
            distance1._meters >= distance2._meters;


        public static Speed operator /(Distance distance, TimeSpan timeSpan) => new Speed(distance, timeSpan);

    }
}
