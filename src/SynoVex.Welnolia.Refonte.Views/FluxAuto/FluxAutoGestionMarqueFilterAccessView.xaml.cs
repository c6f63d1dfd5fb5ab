/*
 * Code-behind that only loads the filter view's XAML layout through InitializeComponent and adds
 * no behaviour.
 */
using System.Windows;

namespace SynoVex.Welnolia.Refonte.Views.FluxAuto
{
    /// <summary>
    /// Logique d'interaction pour FluxAutoGestionMarqueFilterAccessView.xaml
    /// </summary>
    public partial class GestionMarqueFilterAccessView
    {
        public GestionMarqueFilterAccessView()
        {
            InitializeComponent();
        }
    }
}
