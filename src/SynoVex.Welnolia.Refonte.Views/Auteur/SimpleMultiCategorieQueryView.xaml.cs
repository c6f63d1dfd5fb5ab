/*
 * Code-behind for a WPF user control with no code-behind logic; InitializeComponent, generated
 * from the XAML, creates its content.
 */
using System.Windows.Controls;

using SynoVex.Welnolia.Refonte.ViewModels.Auteur;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Logique d'interaction pour SimpleMultiCategorieQueryView.xaml
    /// </summary>
    public partial class SimpleMultiCategorieQueryView : UserControl
    {
        public SimpleMultiCategorieQueryView()
        {
            this.InitializeComponent();
        }
    }
}
