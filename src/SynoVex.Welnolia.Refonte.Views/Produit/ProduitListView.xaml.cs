using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Produit
{
	/// <summary>
	/// Logique d'interaction pour ProduitListView.xaml
	/// </summary>
	public partial class ProduitListView : UserControl
	{
		/// <summary>
		/// Only loads the XAML layout; the view holds no logic.
		/// </summary>
		public ProduitListView()
		{
			this.InitializeComponent();
		}
	}
}
