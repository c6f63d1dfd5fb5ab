/*
 * Code-behind of a user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
    public partial class MoyenDeLiaisonView : UserControl
    {
        public MoyenDeLiaisonView()
        {
            InitializeComponent();
        }
    }
}
