using System;

namespace DortaVo.Units
{
    /// <summary>
    /// Represents frequency
    /// </summary>
    public struct Frequency
    {
        /// <summary>
        /// Stored in MHz as a double. FromHz(2,400,000,000) stores 2400, and the GHz property then
        /// returns 2.4.
        /// </summary>
        private double _mhz;

        /// <summary>
        /// Create new <see cref="Frequency"/> instance
        /// </summary>
        /// <param name="mhz">Value in MHz</param>
        public Frequency(double mhz) => _mhz = mhz;

        /// <summary>
        /// Gets value in MHz
        /// </summary>
        public double MHz => _mhz;

        /// <summary>
        /// Gets value in GHz
        /// </summary>
        public double GHz => _mhz / 1000;

        /// <summary>
        /// Gets value in KHz
        /// </summary>
        public double KHz => _mhz * 1000;

        /// <summary>
        /// Gets value in HZ
        /// </summary>
        public double Hz => _mhz * 1000000;

        /// <summary>
        /// Creates new instance of <see cref="Frequency"/> using KHz
        /// </summary>
        public static Frequency FromKHz(double kHz) => new Frequency(kHz / 1000);

        /// <summary>
        /// Creates new instance of <see cref="Frequency"/> using GHz
        /// </summary>
        public static Frequency FromGHz(double gHz) => new Frequency(gHz * 1000);

        /// <summary>
        /// Creates new instance of <see cref="Frequency"/> using HZ
        /// </summary>
        public static Frequency FromHz(double hz) => new Frequency(hz / 1000000);

        /// <summary>
        /// Creates new instance of <see cref="Frequency"/> using MHz
        /// </summary>
        public static Frequency FromMHz(double mHz) => new Frequency(mHz);

        public static bool operator <(Frequency f1, Frequency f2) => f1._mhz < f2._mhz;
        public static bool operator >(Frequency f1, Frequency f2) => f1._mhz > f2._mhz;
        /// <summary>
        /// The &lt;= and &gt;= operators treat values within 1e-9 MHz (0.001 Hz) as equal, to
        /// absorb rounding from unit conversions. The &lt; and &gt; operators stay strict, so two
        /// nearly equal values can be both &lt;= and &gt;= each other.
        /// </summary>
        public static bool operator <=(Frequency f1, Frequency f2) => Math.Abs(f1._mhz - f2._mhz) < 1e-9 || f1 < f2;
        public static bool operator >=(Frequency f1, Frequency f2) => Math.Abs(f1._mhz - f2._mhz) < 1e-9 || f1 > f2;
    }
}
