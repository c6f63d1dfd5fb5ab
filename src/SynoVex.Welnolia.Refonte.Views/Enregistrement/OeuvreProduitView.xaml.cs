/*
 * Code-behind for a user control: its static constructor calls DialogWindow.Register before the
 * first instance exists, and the instance constructor loads the XAML.
 */
using System.Windows.Controls;
using WPFExtensions.Converters;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class OeuvreProduitView : UserControl
    {
        private static readonly object m_x = new BoolToVisibilityConverter();

        static OeuvreProduitView()
        {
            DialogWindow.Register();
        }

        public OeuvreProduitView()
        {
            InitializeComponent();
        }
    }
}
