using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using static DortaVo.Extensions.CollectionExtension;
using static DortaVo.Extensions.DictionaryExtension;
using static DortaVo.Extensions.StringExtension;
using static System.IO.File;
using static System.IO.Path;
using static System.String;
using static DortaVo.Extensions.EnumerableExtension;
using static DortaVo.Extensions.ExpressionExtension;
using static Newtonsoft.Json.JsonConvert;


namespace DortaVo
{
	/// <summary>
	/// A static class implementing translation & languages controlling on the app.
	/// The base language folder is ./Lang/
	/// </summary>
	public static class Lang
	{
		#region -- INIT --

		/// <summary>
		/// The directory of languages files if they are not exiting app path (base: Lang)
		/// </summary>
		private const string LangDirectory = "Lang";

		/// <summary>
		/// The language currently used
		/// </summary>
		private static string _langToUse;

		/// <summary>
		/// The path of the langs files
		/// </summary>
		private static readonly string FilesDirectory;

		/// <summary>
		/// The dictionary of funcs to transform a key into a string
		/// </summary>
		private static readonly Dictionary<Type, Func<object, string>> ToKeyFuncs;

		/// <summary>
		/// The list of requested keys
		/// </summary>
		private static readonly Lazy<List<string>> RequestedKey;

		/// <summary>
		/// Your custom langages folders pathes
		/// </summary>
		private static readonly List<string> CustomFolders;

		/// <summary>
		/// The event fired when the lang changed
		/// </summary>
		public static event RoutedEventHandler LangChanged;

		/// <summary>
		/// Store the default value in the dictionary when a requested key is missing
		/// </summary>
		public static bool SaveDefault { get; set; }

		/// <summary>
		/// Set the language file to use
		/// </summary>
		/// <param name="lang">the new language i18next code to use (en / en-us ...)</param>
		public static void SetLang(string lang)
		{
			// Clearing _lastLang makes the next Get reload the dictionary from the new language's
			// file. Handlers receive a null sender and null args.
			_langToUse = lang;
			_lastLang = null;
			LangChanged?.Invoke(null, null);
		}

		/// <summary>
		/// Add a generic key to allow the wizard to create keys for classes
		/// </summary>
		/// <typeparam name="T">the class type</typeparam>
		/// <param name="transformFunc">the func that deserialize the class into a key</param>
		/// <param name="overrideIfExists">replace the func if the key already exists</param>
		public static void AddGenericKey<T>(Func<T, string> transformFunc, bool overrideIfExists = true)
		{
			var type = typeof(T);

			if (!ToKeyFuncs.ContainsKey(type))
			{
				// The stored func casts the object back to T. A null transformFunc yields a null
				// key.
				ToKeyFuncs.Add(type, o => transformFunc?.Invoke((T) o));
				return;
			}

			if(!overrideIfExists)
				return;

			ToKeyFuncs[type] = o => transformFunc?.Invoke((T)o);
		}

		/// <summary>
		/// Clean and rebuild the languages dictionaries
		/// </summary>
		static Lang()
		{
			// All collections are created before the folder check, so they exist even when the
			// base Lang folder is missing.
			ToKeyFuncs = new Dictionary<Type, Func<object, string>>();

			RequestedKey = new Lazy<List<string>>(() => new List<string>());

			LangPath = new Dictionary<string, string>();

			CustomFolders = new List<string>();

			FilesDirectory = Combine(GetDirectoryName(Assembly.GetExecutingAssembly().Location), LangDirectory);

			// Without the base folder, LangPath stays empty until a custom folder is added with a
			// refresh, or RefreshFilesList is called.
			if (!Directory.Exists(FilesDirectory))
				return;

			RefreshFilesList();
		}

		#endregion

		#region -- Custom Funcs --

		/// <summary>
		/// Add a new custom lang files folder to scan for supported langues
		/// </summary>
		/// <param name="directory">The path to the folder</param>
		/// <param name="refreshList">Refresh the lang file path dictionary</param>
		public static void AddLangDirectory(string directory, bool refreshList = false)
		{
			// The base folder is always scanned, so it is never kept in the custom list. Path
			// matching ignores case.
			if (directory.Equals(FilesDirectory, StringComparison.InvariantCultureIgnoreCase))
				return;

			if (CustomFolders.Any(s => directory.Equals(s, StringComparison.InvariantCultureIgnoreCase)))
				return;

			// Already-listed folders return before this check, so the existence check only applies
			// to new folders.
			if(!Directory.Exists(directory))
				throw new DirectoryNotFoundException($"\"{directory}\" does not exists");

			CustomFolders.Add(directory);

			if (refreshList)
				RefreshFilesList();
		}

		/// <summary>
		/// Remove a lang files folder to scan for supported langues
		/// </summary>
		/// <param name="directory">The path to the folder</param>
		/// <param name="refreshList">Refresh the lang file path dictionary</param>
		/// <returns>
		/// True if successfully removed
		/// False if the folder is still in the list
		/// Null if the folder is not in the list or is the base lang one
		/// </returns>
		public static bool? RemoveLangDirectory(string directory, bool refreshList = false)
		{
			if (directory.Equals(FilesDirectory, StringComparison.InvariantCultureIgnoreCase))
				return null;

			if (CustomFolders.All(s => !directory.Equals(s, StringComparison.InvariantCultureIgnoreCase)))
				return null;

			// A null result means the folder was the base one or was never listed. Otherwise this
			// returns true once no matching entry is left.
			CustomFolders.Remove(s => directory.Equals(s, StringComparison.InvariantCultureIgnoreCase));

			if (refreshList)
				RefreshFilesList();

			return CustomFolders.All(s => !directory.Equals(s, StringComparison.InvariantCultureIgnoreCase));
		}

		/// <summary>
		/// Clean the lang files folders list to scan for supported langues
		/// </summary>
		/// <param name="refreshList">Refresh the lang file path dictionary</param>
		public static void CleanLangDirectories(bool refreshList = false)
		{
			CustomFolders.Clear();
			if (refreshList)
				RefreshFilesList();
		}

		/// <summary>
		/// Refresh supported languages files list
		/// </summary>
		public static void RefreshFilesList()
		{
			// The list is rebuilt from scratch, so files of removed folders are dropped.
			LangPath.Clear();
			// Only files ending in ".lang" are candidates. The EndsWith checks are case- and
			// culture-sensitive.
			var possibleFiles = Directory.Exists(FilesDirectory)
				? Directory.GetFiles(FilesDirectory).Where(s => s.EndsWith(LangExt)).ToList()
				: new List<string>();

			// Custom folders are scanned after the base folder, so their files are added later for
			// the same language key.
			foreach (var customFolder in CustomFolders)
				possibleFiles.AddRange(Directory.GetFiles(customFolder).Where(s => s.EndsWith(LangExt)));

			foreach (var possibleFile in possibleFiles)
			{
				// A ".lang" file that is not ".csv.lang" is treated as JSON.
				var key =
					possibleFile?.EndsWith(".csv.lang") == true ?
						GetFileName(possibleFile.Before(CsvExt)) :
						GetFileName(possibleFile.Before(JsonExt));

				if (key == null)
					continue;

				LangPath.AddOrUpdate(key, possibleFile);
			}
		}
		
		#endregion

		#region -- TRANSLATION --

		/// <summary>
		/// The ext for csv files
		/// </summary>
		private const string CsvExt = ".csv";

		/// <summary>
		/// The ext for json files
		/// </summary>
		private const string JsonExt = ".json";

		/// <summary>
		/// The ext formated for language files
		/// </summary>
		private const string LangExt = ".lang";

		/// <summary>
		/// All languages supported by the app
		/// </summary>
		public static Dictionary<string, string> LangPath;

		/// <summary>
		///  The last language
		/// </summary>
		private static string _lastLang;

		/// <summary>
		/// The key / value pair dictionary
		/// </summary>
		private static Dictionary<string, string> _dictionary;

		/// <summary>
		/// Get the value related to the property name of a class
		/// </summary>
		/// <typeparam name="T">First param type</typeparam>
		/// <param name="property">the key corresponding to the request</param>
		/// <returns></returns>
		public static string Get<T>(Expression<Func<T, object>> property) => Get(property.GetProperty().Name);
		
		/// <summary>
		/// Get the value for a custom object with a generic deserializer func provided with 'AddGenericKey' function
		/// </summary>
		/// <typeparam name="T">The object type</typeparam>
		/// <param name="key">the key corresponding to the request</param>
		/// <param name="default">A default value if the key is not exists</param>
		/// <returns></returns>
		public static string GenericGet<T>(T key, string @default = null) => Get(ToKeyFuncs[typeof(T)](key), @default);

		/// <summary>
		/// Get the transaltion from the key
		/// </summary>
		/// <param name="key">the key corresponding to the request</param>
		/// <param name="default">A default value if the key is not exists</param>
		/// <returns></returns>
		public static string Get(string key, string @default = null)
		{
			// Every key asked for is recorded, even untranslated ones, so GetAllKeys can export
			// them. The lookup is a linear scan on each call.
			if (RequestedKey.Value.All(s => s != key))
				RequestedKey.Value.Add(key);

			// The current culture is only used when no language was set. Its Name (e.g. "fr-FR")
			// must match a LangPath key exactly, because LangPath uses the default case-sensitive
			// comparer.
			if (_lastLang == null && _langToUse.IsNullOrWhiteSpace())
			{
				var currentCultureLang = CultureInfo.CurrentCulture.Name;

				if (_langToUse.IsNullOrWhiteSpace() && LangPath.ContainsKey(currentCultureLang))
					_langToUse = currentCultureLang;
			}
			

			// If no language is known, or it has no file, nothing is loaded and the default (or
			// the key itself) is returned.
			if (_langToUse.IsNullOrWhiteSpace() && _lastLang == null || !LangPath.ContainsKey(_lastLang ?? _langToUse))
				return @default ?? key;

			// A null _lastLang marks the dictionary as stale. It is loaded once here and reused
			// until SetLang clears it.
			if (_lastLang == null)
			{
				_lastLang = _langToUse.Default( "en-us");
				// Entries from the previous language are discarded, including defaults stored
				// through SaveDefault.
				Dictionary = new Dictionary<string, string>();

				using (var stream = OpenText(LangPath[_lastLang]))
				{
					if (LangPath[_lastLang].EndsWith(".csv.lang"))
					{
						while (!stream.EndOfStream)
						{
							// Empty fields are dropped, so "key;;value" still reads as key/value.
							// Extra columns are ignored. A ';' inside a value cuts the value off.
							var entry = stream.ReadLine()?.Split(new [] { ';' }, StringSplitOptions.RemoveEmptyEntries);
							if(entry != null && entry.Length >= 2)
								Dictionary.AddOrUpdate(entry[0], entry[1]);
						}
					}
					else
					{
						// JSON files must be a flat object of string keys to string values.
						var d = DeserializeObject<Dictionary<string, string>>(stream.ReadToEnd());

						if (d != null)
						{
							foreach (var kvp in d)
							{
								// Blank entries are skipped, so those keys fall back to the
								// default.
								if (kvp.Key.IsNullOrWhiteSpace() || kvp.Value.IsNullOrWhiteSpace())
									continue;

								Dictionary.AddOrUpdate(kvp.Key, kvp.Value);
							}
						}
					}
				}
			}

			if (Dictionary.ContainsKey(key))
				return Dictionary[key];

			// Without a default, the key itself is shown and nothing is stored.
			if (@default == null)
				return key;

			// Saved defaults live only in memory and are lost on the next reload.
			if(SaveDefault)
				Dictionary.AddOrUpdate(key, @default);

			return @default;
		}

		/// <summary>
		/// Get list of all requested keys
		/// </summary>
		/// <returns></returns>
		public static List<string> GetAllRequestedKeys() => RequestedKey.Value;

		/// <summary>
		/// Get list of all valid keys in the translation
		/// </summary>
		/// <returns></returns>
		public static List<string> GetAllKeys()
		{
			// The list is copied so the requested-key list is not changed. Distinct keeps the
			// requested keys first.
			var keys = GetAllRequestedKeys().ToList();
			keys.AddRange(Dictionary.Keys);

			return keys.Distinct().ToList();
		}

		/// <summary>
		/// Get the current language as a string (en-us / fr-ch etc...)
		/// </summary>
		/// <returns></returns>
		public static string GetCurrentLang() => _langToUse;

		/// <summary>
		/// Return the dictionary deserialize as a JSON string format
		/// </summary>
		/// <param name="withValues">If we want the values or not</param>
		/// <returns></returns>
		public static string GetJson(bool withValues = false)
			=> SerializeObject(withValues ? Dictionary : Dictionary.ToDictionary(pair => pair.Key, pair => Empty));


		/// <summary>
		/// Return the dictionary deserialize as a CSV string format
		/// </summary>
		/// <param name="withValues">If we want the values or not</param>
		/// <returns></returns>
		public static string GetCsv(bool withValues = false)
			=> Dictionary.Select(kvp => kvp.Key + ";" + (withValues ? kvp.Value : Empty)).StringJoin("\n");

		/// <summary>
		/// Return the dictionary deserialize as a Dictionary format
		/// </summary>
		/// <returns></returns>
		public static Dictionary<string, string> GetDictionary() => Dictionary.ToDictionary(pair => pair.Key, pair => pair.Value);
		
		/// <summary>
		/// Return the dictionary deserialize as a datatable format
		/// </summary>
		/// <returns></returns>
		public static DataTable GetTable() => Dictionary.ToDataTable(_langToUse);

		#endregion


		#region -- TOOLS --

		/// <summary>
		/// Get the lazy dictionary
		/// </summary>
		private static Dictionary<string, string> Dictionary { get => _dictionary ?? (_dictionary = new Dictionary<string, string>()); set => _dictionary = value; }
		#endregion
	}
}
