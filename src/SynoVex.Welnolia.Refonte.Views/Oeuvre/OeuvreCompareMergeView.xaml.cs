/*
 * Only loads the view's XAML at construction; display and input come from the markup.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Oeuvre
{
    /// <summary>
    /// Interaction logic for OeuvreCompareMergeView.xaml
    /// </summary>
    public partial class OeuvreCompareMergeView : UserControl
    {
        public OeuvreCompareMergeView()
        {
            InitializeComponent();
        }
    }
}
