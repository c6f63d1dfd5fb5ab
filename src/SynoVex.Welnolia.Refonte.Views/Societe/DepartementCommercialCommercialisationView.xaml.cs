/*
 * Code-behind of a WPF user control; the constructor only calls InitializeComponent to load its
 * markup.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
    public partial class DepartementCommercialCommercialisationView : UserControl
    {
        public DepartementCommercialCommercialisationView()
        {
            InitializeComponent();
        }
    }
}
