/*
 * Code-behind for a user control that is built from its XAML markup and has one piece of logic:
 * each toggle button click is handed to a shared list-view helper.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
	/// <summary>
	/// Interaction logic for EnregistrementFichePartEvenementsView.xaml
	/// </summary>
	public partial class EnregistrementFichePartEvenementsView : UserControl
	{
		public EnregistrementFichePartEvenementsView()
		{
			InitializeComponent();
		}

		private void ToggleButton_Clicked(object sender, RoutedEventArgs e)
		{
			CommonListView.UpdateToggleButtonIsCheckedBinding(sender);
		}
	}
}
