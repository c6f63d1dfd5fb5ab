/*
 * Code-behind that only builds this user control from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
namespace SynoVex.Welnolia.Refonte.Views.FluxAuto
{
	public partial class FluxAutoSocieteQueryView : UserControl
	{
		public FluxAutoSocieteQueryView()
		{
			InitializeComponent();
		}
	}
}
