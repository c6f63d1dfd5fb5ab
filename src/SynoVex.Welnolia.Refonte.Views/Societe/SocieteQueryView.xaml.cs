/*
 * WPF user control code-behind that only loads its markup.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
    public partial class SocieteQueryView : UserControl
    {
        public SocieteQueryView()
        {
            InitializeComponent();
        }
    }
}
