/*
 * Code-behind for a WPF user control whose content is declared in its XAML.
 */
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Logique d'interaction pour FormeCongresView.xaml
    /// </summary>
    public partial class FormeCongresView : UserControl
    {
        /// <summary>
        /// Runs once per type, before the first instance builds its XAML content.
        /// </summary>
        static FormeCongresView()
        {
            DialogWindow.Register();
        }

        public FormeCongresView()
        {
            this.InitializeComponent();
        }
    }
}
