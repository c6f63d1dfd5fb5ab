/*
 * Code-behind for a WPF user control; its constructor builds the XAML-declared content and adds
 * nothing else.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Logique d'interaction pour RapideQueryView.xaml
    /// </summary>
    public partial class RapideQueryView : UserControl
    {
        public RapideQueryView()
        {
            this.InitializeComponent();
        }
    }
}
