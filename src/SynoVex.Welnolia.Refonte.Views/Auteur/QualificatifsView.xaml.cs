/*
 * Code-behind for a WPF user control whose constructor only calls InitializeComponent to build the
 * content declared in its XAML.
 */
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Logique d'interaction pour QualificatifsView.xaml
    /// </summary>
    public partial class QualificatifsView : UserControl
    {
        public QualificatifsView()
        {
            this.InitializeComponent();
        }
    }
}
