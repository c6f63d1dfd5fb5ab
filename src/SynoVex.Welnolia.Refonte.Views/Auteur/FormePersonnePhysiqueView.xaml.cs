/*
 * Code-behind for a WPF user control; its static constructor calls DialogWindow.Register before
 * any instance exists.
 */
using System.Windows.Controls;

using SynoVex.Welnolia.Refonte.ViewModels.Auteur;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Logique d'interaction pour FormePersonnePhysiqueView.xaml
    /// </summary>
    public partial class FormePersonnePhysiqueView : UserControl
    {
        static FormePersonnePhysiqueView()
        {
            // Two other views also call this, so it can run more than once.
            DialogWindow.Register();
        }

        public FormePersonnePhysiqueView()
        {
            this.InitializeComponent();
        }
    }
}
