/*
 * Code-behind for a view derived from ViewWithProgressBar whose constructor only loads the content
 * declared in its XAML.
 */
using System.Windows;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    public partial class DossiersLHView : ViewWithProgressBar
    {
        public DossiersLHView()
        {
            this.InitializeComponent();
        }
    }
}
