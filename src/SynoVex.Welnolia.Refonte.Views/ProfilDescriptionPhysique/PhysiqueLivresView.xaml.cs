/*
 * User control with no code of its own besides loading its XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.ProfilDescriptionPhysique
{
    public partial class PhysiqueLivresView : UserControl
    {
        public PhysiqueLivresView()
        {
            InitializeComponent();
        }
    }
}
