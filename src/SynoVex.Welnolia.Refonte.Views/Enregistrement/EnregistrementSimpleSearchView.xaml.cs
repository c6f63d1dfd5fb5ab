/*
 * Code-behind whose constructor only loads the control's XAML through InitializeComponent, with no
 * event handlers or state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    /// <summary>
    /// Interaction logic for EnregistrementSimpleSearchView.xaml
    /// </summary>
    public partial class EnregistrementSimpleSearchView : UserControl
    {
        public EnregistrementSimpleSearchView()
        {
            InitializeComponent();
        }
    }
}
