/*
 * Code-behind for a user control whose constructor only builds the UI declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.TableClose
{
	/// <summary>
	/// Logique d'interaction pour ThemeLiaisonGenreView.xaml
	/// </summary>
	public partial class ThemeLiaisonGenreView : UserControl
	{
		public ThemeLiaisonGenreView()
		{
			this.InitializeComponent();
		}
	}
}
