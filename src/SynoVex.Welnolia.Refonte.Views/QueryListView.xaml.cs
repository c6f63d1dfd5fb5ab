/*
 * Code-behind that only loads the list view's XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    public partial class QueryListView : UserControl
    {
        public QueryListView()
        {
            InitializeComponent();
        }
    }
}
