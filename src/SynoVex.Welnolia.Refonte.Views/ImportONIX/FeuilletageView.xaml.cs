/*
 * Code-behind for a user control whose constructor only loads its XAML layout; it adds no behavior
 * of its own.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    /// <summary>
    /// Logique d'interaction pour FeuilletageView.xaml
    /// </summary>
    public partial class FeuilletageView : UserControl
    {
        public FeuilletageView()
        {
            InitializeComponent();
        }
    }
}
