/*
 * User control whose code here only loads the content declared in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    /// <summary>
    /// Logique d'interaction pour SeriesEditView.xaml
    /// </summary>
    public partial class SeriesEditView : UserControl
    {
        public SeriesEditView()
        {
            // Builds the element tree declared in the XAML.
            InitializeComponent();
        }
    }
}
