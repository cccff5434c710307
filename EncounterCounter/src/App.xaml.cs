using System.Windows;
using DortaVo.Configuration;

namespace EncounterCounter
{
	public partial class App : Application
	{
		/// <summary>
		/// EncounterCounter.exe [--forceUpdate] [--replacefile=PATH]: shows the window, then checks
		/// for an update.
		/// </summary>
		private async void OnStartup(object sender, StartupEventArgs e)
		{
			var startup = StartupOptions.Parse<UpdateStartup>(e.Args);
			var vm = new UpdateVM { Repair = startup.ForceUpdate, ReplaceFile = startup.FileToReplace };
			new MainWindow(vm).Show();
			await vm.Check();
		}
	}
}
