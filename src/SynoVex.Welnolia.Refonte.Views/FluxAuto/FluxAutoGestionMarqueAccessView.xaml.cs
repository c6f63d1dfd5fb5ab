/*
 * Code-behind that only loads the view's XAML layout through InitializeComponent and adds nothing
 * else.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.FluxAuto
{
    /// <summary>
    /// Logique d'interaction pour FluxAutoGestionMarqueAccessView.xaml
    /// </summary>
    public partial class GestionMarqueAccessView
    {

        public GestionMarqueAccessView()
        {
            InitializeComponent();
        }
    }
}
