/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.ViewModels;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    public partial class CollectiviteCongresQueryView : UserControl
    {
        public CollectiviteCongresQueryView()
        {
            InitializeComponent();
        }
    }
}
