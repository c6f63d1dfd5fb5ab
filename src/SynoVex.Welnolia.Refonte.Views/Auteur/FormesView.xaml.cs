/*
 * Code-behind for a WPF user control whose markup is loaded by InitializeComponent;
 * DialogWindow.Register runs first, from the static constructor.
 */
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;

using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Logique d'interaction pour FormesView.xaml
    /// </summary>
    public partial class FormesView : UserControl
    {
        static FormesView()
        {
            DialogWindow.Register();
        }

        public FormesView()
        {
            this.InitializeComponent();
        }
    }
}
