/*
 * Code-behind for a XAML user control whose constructor only loads the markup; it holds no event
 * handlers or state.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.ViewModels.Systeme;

namespace SynoVex.Welnolia.Refonte.Views.Systeme
{
    /// <summary>
    /// Logique d'interaction pour DictionaryView.xaml
    /// </summary>
    public partial class DictionaryView : UserControl
    {
        public DictionaryView()
        {
            InitializeComponent();
        }
    }
}
