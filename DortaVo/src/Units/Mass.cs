using System.Runtime.CompilerServices;

namespace DortaVo.Units
{
    /// <summary>
    /// Represents mass
    /// </summary>
    public struct Mass
    {
        /// <summary>
        /// Stored in grams. Metric units are powers of ten, so 2500 g gives 2.5 kg and 0.0025 t.
        /// Pound is kg·2.205, so 1 kg gives 2.205 lb. Ounce, Stone, Quarter, HundredWeight and
        /// Ton_I are fixed multiples of Pound (×16, /14, /28, /112, /2240), and Drachm is Ounce×16.
        /// Teaspoon uses 5.9 g and Cup uses 220 g.
        /// </summary>
        private decimal _gram;

        /// <summary>
        /// Gets mass in ton
        /// </summary>
        public decimal Ton => _gram / 1000000;

        /// <summary>
        /// Gets mass in kg
        /// </summary>
        public decimal Kilogram => _gram / 1000;

        /// <summary>
        /// Gets mass in hg
        /// </summary>
        public decimal Hectogram => _gram / 100;

        /// <summary>
        /// Gets mass in dag
        /// </summary>
        public decimal Decagram => _gram / 10;

        /// <summary>
        /// Gets mass in gram
        /// </summary>
        public decimal Gram => _gram;

        /// <summary>
        /// Gets mass in dg
        /// </summary>
        public decimal Decigram => _gram * 10;

        /// <summary>
        /// Gets mass in cg
        /// </summary>
        public decimal Centigram => _gram * 100;

        /// <summary>
        /// Gets mass in mg
        /// </summary>
        public decimal Milligram => _gram * 1000;

        /// <summary>
        /// Gets mass in pounds
        /// </summary>
        public decimal Pound => Kilogram * 2205 / 1000;

        /// <summary>
        /// Gets mass in teaspoon
        /// </summary>
        public decimal Teaspoon => _gram / 59 * 10;

        /// <summary>
        /// Gets mass in cup
        /// </summary>
        public decimal Cup => _gram / 220;

        /// <summary>
        /// Gets mass in grain
        /// </summary>
        public decimal Grain => Milligram / 6479891 * 100000;

        /// <summary>
        /// Gets mass in ounce
        /// </summary>
        public decimal Ounce => Pound * 16;

        /// <summary>
        /// Gets mass in drachm
        /// </summary>
        public decimal Drachm => Ounce * 16;

        /// <summary>
        /// Gets mass in stone
        /// </summary>
        public decimal Stone => Pound / 14;

        /// <summary>
        /// Gets mass in quarter
        /// </summary>
        public decimal Quarter => Pound / 28;

        /// <summary>
        /// Gets mass in hundredweight
        /// </summary>
        public decimal HundredWeight => Pound / 112;

        /// <summary>
        /// Gets mass in imperial ton
        /// </summary>
        public decimal Ton_I => Pound / 2240;

        /// <summary>
        /// The M suffix makes this a decimal division, giving 2.205. With two int operands the
        /// result would be 2.
        /// </summary>
        private const decimal KgToPound = 2205 / 1000M;


        /// <summary>
        /// Grams per teaspoon. It matches the Teaspoon getter (grams/59·10), so
        /// FromTeaSpoon(1).Teaspoon gives 1.
        /// </summary>
        private const decimal GramPerTs = 5.9M;
        /// <summary>
        /// Grams per cup, the same ratio the Cup getter divides by.
        /// </summary>
        private const decimal GramPerCup = 220M;
        /// <summary>
        /// Milligrams per grain, 64.79891, kept as a decimal division for the same reason as
        /// KgToPound. The Grain getter uses the same ratio.
        /// </summary>
        private const decimal MgPerGrain = 6479891 / 100000M;

        /// <summary>
        /// Construct new <see cref="Mass"/>
        /// </summary>
        /// <param name="gram">Value in grams</param>
        public Mass(decimal gram) => _gram = gram;

        /// <summary>
        /// Create new <see cref="Mass"/> using Ton
        /// </summary>
        public static Mass FromTon(decimal ton) => new Mass(ton * 1000000);

        /// <summary>
        /// Create new <see cref="Mass"/> using Kilogram
        /// </summary>
        public static Mass FromKiloGram(decimal kg) => new Mass(kg * 1000);

        /// <summary>
        /// Create new <see cref="Mass"/> using Hectogram
        /// </summary>
        public static Mass FromHectoGram(decimal hg) => new Mass(hg * 100);

        /// <summary>
        /// Create new <see cref="Mass"/> using Decagram
        /// </summary>
        public static Mass FromDecaGram(decimal dag) => new Mass(dag * 10);

        /// <summary>
        /// Create new <see cref="Mass"/> using Gram
        /// </summary>
        public static Mass FromGram(decimal g) => new Mass(g);

        /// <summary>
        /// Create new <see cref="Mass"/> using Decigram
        /// </summary>
        public static Mass FromDeciGram(decimal dg) => new Mass(dg / 10);

        /// <summary>
        /// Create new <see cref="Mass"/> using Centigram
        /// </summary>
        public static Mass FromCentiGram(decimal cg) => new Mass(cg / 100);

        /// <summary>
        /// Create new <see cref="Mass"/> using Milligram
        /// </summary>
        public static Mass FromMilliGram(decimal mg) => new Mass(mg / 1000);

        /// <summary>
        /// Create new <see cref="Mass"/> using Pounds
        /// </summary>
        public static Mass FromPound(decimal pnd) => FromKiloGram(pnd / KgToPound);

        /// <summary>
        /// Create new <see cref="Mass"/> using Teaspoons
        /// </summary>
        public static Mass FromTeaSpoon(decimal ts) => FromGram(ts * GramPerTs);

        /// <summary>
        /// Create new <see cref="Mass"/> using Cups
        /// </summary>
        public static Mass FromCup(decimal cup) => FromGram(cup * GramPerCup);

        /// <summary>
        /// Create new <see cref="Mass"/> using Grains
        /// </summary>
        public static Mass FromGrain(decimal grain) => FromMilliGram(grain * MgPerGrain);

        /// <summary>
        /// Create new <see cref="Mass"/> using Ounces
        /// </summary>
        public static Mass FromOunce(decimal oz) => FromPound(oz / 16);

        /// <summary>
        /// Create new <see cref="Mass"/> using Drachms
        /// </summary>
        public static Mass FromDrachm(decimal dr) => FromOunce(dr / 16);

        /// <summary>
        /// Create new <see cref="Mass"/> using Stones
        /// </summary>
        public static Mass FromStone(decimal st) => FromPound(st * 14);

        /// <summary>
        /// Create new <see cref="Mass"/> using Quarters
        /// </summary>
        public static Mass FromQuarter(decimal qt) => FromPound(qt * 28);

        /// <summary>
        /// Create new <see cref="Mass"/> using Hundredweights
        /// </summary>
        public static Mass FromHundredWeight(decimal cwt) => FromPound(cwt * 112);

        /// <summary>
        /// Create new <see cref="Mass"/> using imp. Tons
        /// </summary>
        public static Mass FromImperialTon(decimal tonI) => FromPound(tonI * 2240);

    }
}
