/*
 * Shows an element when any bound value is true, and collapses it otherwise.
 */
using System;
using System.Linq;
using System.Windows;
using DortaVo.UI.Converters.Common;

namespace DortaVo.UI.Converters
{
    public class OrToVisibilityConverter : OneWayMultiValueConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Entries that are not bool are ignored, so no bools at all, or only false, gives
            // Collapsed.
            if (values.OfType<bool>().Any(b => b)) return Visibility.Visible;
            return Visibility.Collapsed;
        }
    }
}
