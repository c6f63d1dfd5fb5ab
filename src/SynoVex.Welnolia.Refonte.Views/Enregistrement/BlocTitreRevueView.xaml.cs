/*
 * The constructor only loads the markup; the code adds no behavior.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class BlocTitreRevueView : UserControl
    {
        public BlocTitreRevueView()
        {
            InitializeComponent();
        }
    }
}
