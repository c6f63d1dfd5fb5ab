using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Ws
{
	/// <summary>
	/// Logique d'interaction pour WsRequestAccesView.xaml
	/// </summary>
	public partial class WsRequestAccesView : UserControl
	{
		/// <summary>
		/// Only loads the XAML layout; the view holds no logic.
		/// </summary>
		public WsRequestAccesView()
		{
			this.InitializeComponent();
		}
	}
}
