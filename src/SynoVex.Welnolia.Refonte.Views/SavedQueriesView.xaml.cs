/*
 * The constructor builds the control from its XAML, and nothing else.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    public partial class SavedQueriesView : UserControl
    {
        public SavedQueriesView()
        {
            InitializeComponent();
        }
    }
}
