/*
 * Only loads the view's XAML at construction; display and input come from the markup.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Oeuvre
{
    /// <summary>
    /// Interaction logic for OeuvreConstellationOppView.xaml
    /// </summary>
    public partial class OeuvreConstellationOppView : UserControl
    {
        public OeuvreConstellationOppView()
        {
            InitializeComponent();
        }
    }
}
