/*
 * User control with no code of its own besides loading its XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Marque
{
    public partial class AttributionSegmentISBNView : UserControl
    {
        public AttributionSegmentISBNView()
        {
            InitializeComponent();
        }
    }
}
