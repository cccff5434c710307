/*
 * Attaching a LangKey value to a TextBlock, ToggleSwitch or Window sets its Text, Content or Title
 * to that key's localized string. The extension class picks French or English once, in its static
 * constructor, from the installed UI culture. It then maps each key to a fixed string, and None or
 * any unlisted key falls back to a "missing translation" text.
 */
using System;
using System.Windows;
using MahApps.Metro.Controls;
using Newtonsoft.Json;


namespace EncounterCounter.Language
{
	/// <summary>
	/// Helper class for localization.
	/// </summary>
	public static class TranslateBehavior {
		/// <summary>
		/// Defaults to None, and the change callback runs only when the value actually differs.
		/// Setting None on a fresh element therefore leaves its text untouched.
		/// </summary>
		public static readonly DependencyProperty LangKeyProperty =
			DependencyProperty.RegisterAttached("LangKey", typeof (LauncherLangKey), typeof (TranslateBehavior),
												new PropertyMetadata (LauncherLangKey.None, OnLangKeyChanged));

		public static void SetLangKey (DependencyObject element, LauncherLangKey value) {
			element.SetValue (LangKeyProperty, value);
		}

		public static LauncherLangKey GetLangKey (DependencyObject element) {
			return (LauncherLangKey) element.GetValue (LangKeyProperty);
		}



		/// <summary>
		/// The three type checks are independent, and an element of any other type is silently left
		/// unchanged. The key is re-read through GetLangKey, which already holds the new value at
		/// this point.
		/// </summary>
		public static void OnLangKeyChanged (DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if (d is System.Windows.Controls.TextBlock textBlock) {
				LauncherLangKey key = GetLangKey (d);
				textBlock.Text = key.Get ();
			}
			if (d is ToggleSwitch ts) {
				LauncherLangKey key = GetLangKey (d);
				ts.Content = key.Get ();
			}
			if (d is Window win) {
				LauncherLangKey key = GetLangKey (d);
				win.Title = key.Get ();
			}
		}
	}
	public static class LauncherLangKeyExtension {
		static LauncherLangKeyExtension () {
			// Evaluated once per process from InstalledUICulture, the operating system's install
			// language, not the thread's current UI culture. Changing CurrentUICulture at runtime
			// has no effect on Get.
			_isFr = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName.Equals ("fr", StringComparison.InvariantCultureIgnoreCase);
		}

		private static readonly bool _isFr;

		
		/// <summary>
		/// Every culture other than French gets the English text.
		/// </summary>
		public static string Get (this LauncherLangKey langKey) {
			if (!_isFr) {
				return GetEn (langKey);
			}
			return GetFr (langKey);
		}


		private static string GetFr (LauncherLangKey key) {
			switch (key) {
				case LauncherLangKey.ForceUpdate:
					return "Réparer / Forcer le téléchargement";
				case LauncherLangKey.Download:
					return "Téléchargement des Taterus lumas";
				// Contains a {0} placeholder, so callers must pass it through string.Format with
				// the attempt number.
				case LauncherLangKey.PingFormat:
					return "Accès au vaisseau mère impossible. Transmission #{0} ratée. Nouvelle tentative...";
				case LauncherLangKey.ConnexionFailed:
					return "Accès au vaisseau mère impossible. Veuillez vérifier votre connexion à l'internet numérique.";
				case LauncherLangKey.Decompression:
					return "Libération des lumas";
				case LauncherLangKey.ZipDeletion:
					return "Suppression des TemCartes";
				case LauncherLangKey.OldFileDeletion:
					return "Destruction du TemDeck...";
				case LauncherLangKey.CheckingForUpdate:
					return "Vérification des mises à jour disponibles...";
				case LauncherLangKey.Title:
					return "Vérification des mises à jours";
				// None and any enum value without its own case share this fallback.
				case LauncherLangKey.None:
				default:
					return "Traduction manquante";
			}
		}
		private static string GetEn (LauncherLangKey key) {
			switch (key) {
				case LauncherLangKey.ForceUpdate:
					return "Repair / Force download";
				case LauncherLangKey.Download:
					return "Downloading luma Tateru";
				// Keeps the same {0} placeholder as the French text, so one format call works in
				// both languages.
				case LauncherLangKey.PingFormat:
					return "Unable to connect to mother-ship. Transmission #{0} failed. New try...";
				case LauncherLangKey.ConnexionFailed:
					return "Unable to connect to mother-ship. Please check your digital binary internet connection";
				case LauncherLangKey.Decompression:
					return "Using lumas for Freetem";
				case LauncherLangKey.ZipDeletion:
					return "Deleting Temcard X...";
				case LauncherLangKey.OldFileDeletion:
					return "Deleting Temdeck";
				case LauncherLangKey.CheckingForUpdate:
					return "Checking for updates...";
				case LauncherLangKey.Title:
					return "Checking for updates";
				case LauncherLangKey.None:
				default:
					return "Missing translation";
			}
		}
	}
}
