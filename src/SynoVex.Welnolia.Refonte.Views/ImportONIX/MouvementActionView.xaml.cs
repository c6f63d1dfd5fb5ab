/*
 * Code-behind that does nothing beyond loading the view's XAML layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    /// <summary>
    /// Logique d'interaction pour MouvementActionView.xaml
    /// </summary>
    public partial class MouvementActionView
    {
        public MouvementActionView()
        {
            InitializeComponent();
        }
    }
}
