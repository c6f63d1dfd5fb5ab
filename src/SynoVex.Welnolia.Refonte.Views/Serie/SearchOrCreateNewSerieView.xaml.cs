/*
 * Code-behind for the serie search-or-create view; it only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    public partial class SearchOrCreateNewSerieView : UserControl
    {
        public SearchOrCreateNewSerieView()
        {
            InitializeComponent();
        }
    }
}
