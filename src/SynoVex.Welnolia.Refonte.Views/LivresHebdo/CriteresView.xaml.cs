/*
 * Code-behind for a plain user control whose constructor only loads the content declared in its
 * XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    public partial class CriteresView : UserControl
    {
        public CriteresView()
        {
            this.InitializeComponent();
        }
    }
}
