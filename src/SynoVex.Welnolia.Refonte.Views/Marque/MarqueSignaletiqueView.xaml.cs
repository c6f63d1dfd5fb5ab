/*
 * The constructor only loads the markup; the code adds no behavior.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Marque
{
    public partial class MarqueSignaletiqueView : UserControl
    {
        public MarqueSignaletiqueView()
        {
            InitializeComponent();
        }
    }
}
