/*
 * A multi-value converter maps a ratio onto the span between two bounds for WPF bindings.
 * Alongside it, a plain IUpdateData holder stores update information. Its French-named properties
 * and Error read and write the same backing values as Url, UrlSoftware, UrlDebug and ErrorMessage,
 * so JSON using either name fills the same slot.
 */
using System;
using System.Windows;
using TemtemUpdater.Common;
using Newtonsoft.Json;
using System.Net.Http;
using DortaVo.Extensions;
using System.Net.NetworkInformation;
using System.Windows.Data;
using System.Linq;
using System.Globalization;
using DortaVo;

namespace EncounterCounter
{
	public class RatioMultiConverter : IMultiValueConverter {
		public object Convert (
			object[] values,
			Type targetType,
			object parameter,
			CultureInfo culture)
		{
			// Boxed integers fail the `is double` test, so bindings must supply actual doubles.
			if (values == null || values.Length != 3 || !values.All (o => o is double && !double.IsNaN ((double)o) && !double.IsInfinity((double)o))) throw new InvalidOperationException("You must give 3 values : a ratio (between 0 and 1), the lower value and the max value. (All double, no NaN, no Infinity)");
			double ratio = ((double)values[0]).Limit(0, 1), lower = (double)values [1], upper = (double)values [2];
			// Swapping the bounds and using 1 - ratio gives the same point as interpolating
			// directly. For example, ratio 0.25, lower 10, upper 0 becomes 0..10 with ratio 0.75,
			// giving 7.5 = 10 + 0.25 × (0 − 10).
			if (lower > upper) {
				double aux = upper;
				upper = lower;
				lower = aux;
				ratio = Math.Abs (ratio - 1);
			}
			// Example: ratio 0.5, lower 2, upper 6 gives 2 + 0.5 × 4 = 4.
			return lower + ratio * (upper - lower);
		}

		public object[] ConvertBack(
			object value,
			Type[] targetTypes,
			object parameter,
			CultureInfo culture)
		{
			// One-way only; a TwoWay binding would throw here.
			throw new NotImplementedException ();
		}
	}

	public class UpdateData : IUpdateData {
		#region Implementation of IUpdateData

		public string Version { get; set; }

		public string Url { get; set; }

		public string UrlSoftware { get; set; }
		public string UrlDebug { get; set; }

		public string ErrorMessage { get; set; }

		public string Lien
		{
			get { return Url; }
			set { Url = value; }
		}

		public string LienLogiciel
		{
			get { return UrlSoftware; }
			set { UrlSoftware = value; }
		}

		public string LienDebug
		{
			get => UrlDebug;
			set => UrlDebug = value;
		}
		public string VersionDebug { get; set; }
		public string Error
		{
			get { return ErrorMessage; }
			set { ErrorMessage = value; }
		}

		#endregion
	}
}
