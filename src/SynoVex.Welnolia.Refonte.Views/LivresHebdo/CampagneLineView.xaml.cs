/*
 * Code-behind that only loads the line view's XAML content.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    public partial class CampagneLineView : UserControl
    {
        public CampagneLineView()
        {
            InitializeComponent();
        }
    }
}
