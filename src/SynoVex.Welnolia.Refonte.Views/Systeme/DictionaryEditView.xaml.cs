/*
 * Code-behind for a XAML user control whose constructor does nothing beyond loading its markup.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Systeme
{
    /// <summary>
    /// Logique d'interaction pour DictionaryEditView.xaml
    /// </summary>
    public partial class DictionaryEditView : UserControl
    {
        public DictionaryEditView()
        {
            InitializeComponent();
        }
    }
}
