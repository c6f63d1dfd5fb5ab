using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UserInterface
{
	/// <summary>
	/// Interaction logic for GestionApercu.xaml
	/// </summary>
	public partial class GestionApercu : UserControl
	{
		public GestionApercu()
		{
			// Loads the XAML markup defined in GestionApercu.xaml.
			this.InitializeComponent();
		}
	}
}
