/*
 * Code-behind of a user control whose constructor only loads the XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
    public partial class ActeurJuridiqueMarqueView : UserControl
    {
        public ActeurJuridiqueMarqueView()
        {
            InitializeComponent();
        }
    }
}
