using System.Windows;

namespace EncounterCounter
{
	public partial class MainWindow : Window
	{
		/// <summary>
		/// The view model is set before the bindings are made, so RatioMultiConverter never sees
		/// an unset ratio.
		/// </summary>
		public MainWindow(UpdateVM vm)
		{
			DataContext = vm;
			InitializeComponent();
		}
	}
}
