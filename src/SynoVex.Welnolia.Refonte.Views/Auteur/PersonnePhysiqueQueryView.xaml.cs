/*
 * Code-behind for a WPF user control with no logic of its own; the constructor only loads the
 * XAML-declared content.
 */
using System.Windows.Controls;

using SynoVex.Welnolia.Refonte.ViewModels.Auteur;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Logique d'interaction pour PersonnePhysiqueQueryView.xaml
    /// </summary>
    public partial class PersonnePhysiqueQueryView : UserControl
    {
        public PersonnePhysiqueQueryView()
        {
            this.InitializeComponent();
        }
    }
}
