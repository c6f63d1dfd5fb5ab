/*
 * User control code-behind; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
    public partial class LienContactView : UserControl
    {
        public LienContactView()
        {
            InitializeComponent();
        }
    }
}
