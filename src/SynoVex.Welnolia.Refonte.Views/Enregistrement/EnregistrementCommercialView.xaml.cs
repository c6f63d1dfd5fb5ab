/*
 * Code-behind for a user control that loads its XAML in the instance constructor and calls
 * DialogWindow.Register from its static constructor.
 */
using System.Printing;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.MVVM.Shared;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.ViewModels;
using System.Windows;
using System.Windows.Markup;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class EnregistrementCommercialView : UserControl
    {
        static EnregistrementCommercialView()
        {
            // The static constructor runs once per type before the first instance is built, so
            // this call precedes every InitializeComponent here.
            DialogWindow.Register();
        }

        public EnregistrementCommercialView()
        {
            InitializeComponent();
        }
    }
}
