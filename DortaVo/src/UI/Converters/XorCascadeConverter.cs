/*
 * Chains exclusive-or over the bool values, so the result is true when the number of true values
 * is odd.
 */
using System;
using System.Linq;
using DortaVo.UI.Converters.Common;

namespace DortaVo.UI.Converters
{
    public class XorCascadeConverter : OneWayMultiValueConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var booleans = values.OfType<bool>().ToArray();
            // Fewer than two bools gives false. Example: true, true, true gives true ^ true =
            // false, then false ^ true = true.
            if (booleans.Length < 2) return false;
            var res = booleans[0];
            for (var i = 1; i < booleans.Length; i++)
                res ^= booleans[i];
            return res;
        }
    }
}
