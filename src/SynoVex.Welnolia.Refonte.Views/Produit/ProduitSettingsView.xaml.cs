/*
 * Code-behind for a user control whose constructor only loads the content declared in its paired
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Produit
{
    /// <summary>
    /// Logique d'interaction pour ProduitSettingsView.xaml
    /// </summary>
    public partial class ProduitSettingsView : UserControl
    {
        public ProduitSettingsView()
        {
            this.InitializeComponent();
        }
    }
}
