/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
	public partial class ActeurJuridiqueQueryView : UserControl
	{
		public ActeurJuridiqueQueryView()
		{
			InitializeComponent();
		}
	}
}
