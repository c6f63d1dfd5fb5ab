/*
 * Code-behind for a user control whose constructor only builds the UI declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.TableClose
{
	/// <summary>
	/// Logique d'interaction pour GenreLiaisonPublicView.xaml
	/// </summary>
	public partial class GenreLiaisonPublicView : UserControl
	{
		public GenreLiaisonPublicView()
		{
			this.InitializeComponent();
		}
	}
}
