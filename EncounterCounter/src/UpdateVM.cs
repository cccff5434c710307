using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.IO;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using DortaVo;
using DortaVo.Extensions;
using TemtemUpdater.Common;
using System.IO.Compression;
using System.Threading;
using Newtonsoft.Json;
using EncounterCounter.Language;
using DortaVo.Configuration;
using MahApps.Metro.Controls;
using DortaVo.IO;

namespace EncounterCounter
{
	public class UpdateStartup : StartupOptions {
		[OptionKey("--forceUpdate")]
		public bool ForceUpdate { get; set; }

		[OptionKey("--replacefile=")]
		public string FileToReplace { get; set; }
	}
	public class UpdateVM : ViewModelBase {
		#region Fields

		#region Paths to files
		private static string currentPath = Assembly.GetEntryAssembly ().Location;
		private static string VersionFile = EkPath.From (Environment.SpecialFolder.ApplicationData, "CRT", "ttu.ver");
		private static string VersionFileDebug = EkPath.From (Environment.SpecialFolder.ApplicationData, "CRT", "ttu.dbg.ver");
		private string DebugFile => Path.Combine (AppData, "barrios.dbg");
		private string AppData = EkPath.From (Environment.SpecialFolder.ApplicationData, "CRT");
		private string ExecutableDirectory => Path.Combine (AppData, "Data");
		private string Debug => Path.Combine (AppData, "Debug");
		private string TempPath => Path.Combine (AppData, "Temp");
		private string ArchivePath => Path.Combine (TempPath, "files.zip");
		private string DebugArchivePath => Path.Combine (TempPath, "debug.zip");
		private string CounterPath => Path.Combine (ExecutableDirectory, "TemTemUpdater.exe");
		private string CounterDebugPath => Path.Combine (Debug, "TemTemUpdater.exe");

		#endregion
		private string _message = LauncherLangKey.CheckingForUpdate.Get();

		private long _value = -1;
		private long _maximum = 0;
		private long downloadProgress = -1;
		private System.Timers.Timer progressTimer =  new System.Timers.Timer(20) { AutoReset = true};

		#endregion

		#region Properties

		public string Message
		{
			get { return _message; }
			set
			{
				_message = value;
				RaisePropertyChanged (nameof (Message));
			}
		}

		public long Value
		{
			get { return _value; }
			set
			{
				_value = value;
				RaisePropertyChanged (nameof (Value));
			}
		}

		public long Maximum
		{
			get { return _maximum; }
			set
			{
				_maximum = value;
				RaisePropertyChanged (nameof (Maximum));
			}
		}

		#endregion

		public UpdateVM ()
		{
			if (!Directory.Exists (AppData)) Directory.CreateDirectory (AppData);
			IsDebug = File.Exists (DebugFile) && File.ReadAllText (DebugFile) == "Mode grosse paire activé";
			Version = Assembly.GetEntryAssembly().GetName().Version;
		}

		public Version Version { get; set; }

		private string WorkingArchivePath => IsDebug ? DebugArchivePath : ArchivePath;
		private string WorkingCounterPath => IsDebug ? CounterDebugPath : CounterPath;
		private string WorkingDirectory => IsDebug ? Debug : ExecutableDirectory;
		private string WorkingVersionFile => IsDebug ? VersionFileDebug : VersionFile;
		public bool IsDebug { get; }
		public async Task Check ()
		{
			try {
				DumbLog("ReplaceFile");
				if (!string.IsNullOrWhiteSpace(ReplaceFile) && File.Exists(ReplaceFile)) File.Delete(ReplaceFile);
			} catch (Exception ex) {
				CommonDumper.Dump (ex);
			}
			// Le dossier executable ou le fichier "TemTemUpdater.exe" n’exsite pas, alors on demande à rafraichir le jeu.
			if (!Directory.Exists (WorkingDirectory) || !File.Exists (WorkingCounterPath)) {
				Forced = true;
				DumbLog("Forced");
			}
			DumbLog("Creating \"" + WorkingArchivePath + "\"");
			// On crée le dossier où l’archive sera emmagasinée, si utile.
			Directory.CreateDirectory (Path.GetDirectoryName (WorkingArchivePath));

			DumbLog("Creating \"" + WorkingDirectory + "\"");
			// On crée le dossier où le programme sera stocké s’il ne l’est pas.
			Directory.CreateDirectory (WorkingDirectory);

			DumbLog("Adding callback to timer");
			// On abonne une inclusion de progession au timer
			progressTimer.Elapsed += ProgressionOnElapsed;

			if (!OldFile.IsNullOrWhiteSpace()) {
				DumbLog("Deleting old file");
				// On affiche qu’on supprimre l’ancien fichier
				Dispatcher.CurrentDispatcher.Invoke(() => {
					Message = LauncherLangKey.OldFileDeletion.Get();
					Value = -1;
				});
				// On supprime le fichier s’il existe
				if (File.Exists (OldFile)) {
					File.Delete (OldFile);
				}
				OpenActualSoftware();
			} else {
				// On initialize la variable de status (non constant)
				IPStatus status = IPStatus.TimedOut; int connexionTry = 0;
				// Tant que le status est pas Success et que le nombre d’essais est inférieur à 10 :
				await Task.Run(async () => {
					DumbLog ("Start Ping");
					// On attend 3 secondes
					await Task.Delay (3000);
					do {
						DumbLog ($"Ping #{connexionTry} start");
						// On execute le ping et sauvegarde le status
						// Un nom d’hôte introuvable (pas de réseau) lève une PingException : on la compte comme un échec.
						PingReply reply;
						try { reply = new Ping().Send(RootUrl); } catch (PingException) { reply = null; }
						DumbLog($"Ping #{connexionTry} end with status {reply?.Status ?? IPStatus.TimedOut}");
						status = reply?.Status ?? IPStatus.TimedOut;
						// Uniquement si le ping ne retourne pas d’erreur, on prévient l’utilisateur.
						if (status != IPStatus.Success) {
							Dispatcher.CurrentDispatcher.Invoke (() => {
								Message = String.Format(LauncherLangKey.PingFormat.Get(), connexionTry + 1);
							});
							connexionTry++;
							await Task.Delay (200);
						}
					} while (status != IPStatus.Success && connexionTry < 10);
				});
				
				// Si on a pas pu se connecter, on prévient l’utilisateur.
				if (status != IPStatus.Success) {
					Dispatcher.CurrentDispatcher.Invoke (() => {
						Message = LauncherLangKey.ConnexionFailed.Get();
						IsDisconnected = true;
					});
					return;
				}

				DumbLog("Requesting update data");
				// On cherche les informations de mise à jours
				UpdateDataResult = await GetUpdateData ();
				DumbLog("Update data got");
				Version next; if (!IsDebug) next = new Version (UpdateDataResult.Version); else next = new Version (UpdateDataResult.VersionDebug);
				DumbLog($"Next version : {next}");
				Version current;
				if (!File.Exists (WorkingVersionFile)) current = new Version (1, 0);
				else if (!Version.TryParse (File.ReadAllText (WorkingVersionFile), out current)) current = new Version (1, 0);
				DumbLog($"current version : {current}");

				// On choisis le lien de téléchargement en fonction du mode
				var urlDownload = !IsDebug ? UpdateDataResult.UrlSoftware : UpdateDataResult.UrlDebug;
				// On check si on doit refresh ou non : soit le dossier existe pas, soit le fichier de lancement existe pas, soit c’est une demande de Refresh, soit les versions techniques ne concordent pas.
				if (Repair || Forced || next.Major > current.Major) {
					DumbLog($"Repair : {Repair}, Forced : {Forced}, Major change : {next.Major > current.Major}");
					DumbLog("Cleaning \"" + TempPath + "\"");
					// On efface les fichiers temporaires du dossier temporaire des petits vilains fichiers pas gentils.
					EkPath.CleanDirectory (TempPath);
					// On utilise WebClient pour le téléchargement rapide.
					var wc = new WebClient ();
					DumbLog("Downloading from " + urlDownload);
					// On apelle "OpenRead" de la page de téléchargement pour ensuite accéder aux propriétés à jour telles que le Content-Length, puis on ferme le flux qu’il ouvre.
					wc.OpenRead (urlDownload).Dispose ();
					Dispatcher.CurrentDispatcher.Invoke (() => {
						// On obtiens la taile et affiche où en est l’utilisateur.
						Maximum = Convert.ToInt64 (wc.ResponseHeaders ["Content-Length"]);
					});
					wc.DownloadProgressChanged += ProgressChanged;
					wc.DownloadFileCompleted += Completed;
					wc.DownloadFileAsync (new Uri (urlDownload), WorkingArchivePath);
					Dispatcher.CurrentDispatcher.Invoke(() => Message = LauncherLangKey.Download.Get());
					progressTimer.Start ();
				} else {
					OpenActualSoftware();
				}
			}
		}

		public IUpdateData UpdateDataResult { get; private set; }

		private void OpenActualSoftware ()
		{
			var nextVersion = Version.TryParse (UpdateDataResult?.Version, out var parsedVersion) ? parsedVersion.ToString () : string.Empty;
			DumbLog ($"Opening Updater with command \"{WorkingCounterPath} \"--version={nextVersion} --updaterPath=\"{currentPath}\" --updaterVersion={Version}\"");
			// On lance le logiciel de mise à jour actuel
			try {
				Process.Start (WorkingCounterPath, $"--version={nextVersion} --updaterPath=\"{currentPath}\" --updaterVersion={Version}");
				// On close !
				Application.Current.Shutdown ();
			} catch (Exception ex) {
				CommonDumper.Dump (ex);
			}
		}

		private void ProgressionOnElapsed (object sender, System.Timers.ElapsedEventArgs e)
		{
			Dispatcher.CurrentDispatcher.Invoke (() => {
					Value = downloadProgress;
					RaisePropertyChanged(nameof(ProgressRatio)); });
		}

		private void Completed (object sender, AsyncCompletedEventArgs e)
		{
			((WebClient) sender).Dispose ();
			// Un téléchargement échoué ou annulé n’est pas décompressé : on prévient l’utilisateur.
			if (e.Error != null || e.Cancelled) {
				if (e.Error != null) CommonDumper.Dump (e.Error);
				Dispatcher.CurrentDispatcher.Invoke (() => { Message = LauncherLangKey.ConnexionFailed.Get(); IsDisconnected = true; });
				return;
			}
			DumbLog("Testing archive");

			ZipFile.OpenRead (WorkingArchivePath).Dispose();
			// On met à jour la progession
			Dispatcher.CurrentDispatcher.Invoke (() => {
				Message = LauncherLangKey.Decompression.Get();
				Value = -1;
			});
			DumbLog("Cleaning \"" + WorkingDirectory + "\"");
			// On nettoie le dossier d’execution.
			EkPath.CleanDirectory (WorkingDirectory);
			DumbLog("Extracting archive");
			// On décompresse
			ZipFile.ExtractToDirectory (WorkingArchivePath, WorkingDirectory);
			// On met à jour la progession
			Dispatcher.CurrentDispatcher.Invoke (() => {
				Message = LauncherLangKey.ZipDeletion.Get();
				Value = -1;
			});
			DumbLog("Deleting Archive");
			// On supprime le fichier
			File.Delete (WorkingArchivePath);
			// On ferme le launcher pour ouvrir le logiciel
			OpenActualSoftware();
		}

		private void ProgressChanged (object sender, DownloadProgressChangedEventArgs e)
		{
			downloadProgress = e.BytesReceived;
		}
		/// <summary>
		/// Renvoie les donnés de mise à jour
		/// </summary>
		/// <returns>Un tâche contenant les informations de mise à jour.</returns>
		public static async Task<IUpdateData> GetUpdateData ()
		{
			// On s’apprète à faire à une requête GET
			DumbLog("GetUpdateData Request");
			var request = new HttpRequestMessage (HttpMethod.Get, @"https://www.counter-updates.example/vues/outil/api/compteur-de-luma.php?action=version");
			var response = await _client.SendAsync (request);
			DumbLog("GetUpdateData response got");
			var jsonResult = await response.Content.ReadAsStringAsync ();
			DumbLog("Response Content Read");
			// On déserialize le Json reçu par le serveur
			return JsonConvert.DeserializeObject<UpdateData> (jsonResult);
		}

		public static string RootUrl => "www.counter-updates.example";
		private static HttpClient _client = new HttpClient (new HttpClientHandler () { AllowAutoRedirect = true, ClientCertificateOptions = ClientCertificateOption.Automatic });

		public bool Forced { get; set; }
		public string ReplaceFile { get; set; }

		private bool _isDisconnected;
		public bool IsDisconnected {
			get { return _isDisconnected; }
			set { _isDisconnected = value; RaisePropertyChanged (nameof (IsDisconnected)); }
		}

		private bool _repair;
		public bool Repair {
			get { return _repair; }
			set { _repair = value;  RaisePropertyChanged (nameof (Repair)); }
		}
		public string OldFile { get; set; }

		public double ProgressRatio { get => Value / Math.Max (.1, Maximum); }

		private static void DumbLog (string str) {
		}
	}
}

namespace EncounterCounter.Converter
{
	public class InferiorToVisibilityConverter : IValueConverter {
		#region Implementation of IValueConverter

		public object Convert (object value, Type targetType, object parameter, CultureInfo culture) {
			if (value.TryConvert(out double x) && parameter.TryConvert(out double y) && x < y) return Visibility.Visible;
			return Visibility.Hidden;
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotImplementedException ();
		}

		#endregion
	}
	public class SuperiorOrEqualsToVisibilityConverter : IValueConverter {
		#region Implementation of IValueConverter

		public object Convert (object value, Type targetType, object parameter, CultureInfo culture) {
			if (value.TryConvert(out double x) && parameter.TryConvert(out double y) && x >= y) return Visibility.Visible;
			return Visibility.Hidden;
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotImplementedException ();
		}

		#endregion
	}
}
