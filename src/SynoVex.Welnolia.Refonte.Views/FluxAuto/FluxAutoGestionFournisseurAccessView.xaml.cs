/*
 * Code-behind that only loads the view's XAML layout through InitializeComponent and adds no
 * behaviour of its own.
 */
using System.Windows;

namespace SynoVex.Welnolia.Refonte.Views.FluxAuto
{
    /// <summary>
    /// Logique d'interaction pour FluxAutoGestionFournisseurAccessView.xaml
    /// </summary>
    public partial class GestionFournisseurAccessView
    {
        public GestionFournisseurAccessView()
        {
            InitializeComponent();
        }
    }
}
