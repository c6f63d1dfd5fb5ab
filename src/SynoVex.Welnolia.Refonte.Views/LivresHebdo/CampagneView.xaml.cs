/*
 * Code-behind for a view derived from ViewWithProgressBar that does nothing beyond loading its
 * XAML content.
 */
using System.Windows;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    public partial class CampagneView : ViewWithProgressBar
    {
        public CampagneView()
        {
            this.InitializeComponent();
        }
    }
}
