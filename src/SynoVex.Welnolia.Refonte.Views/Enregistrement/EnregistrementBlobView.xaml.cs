/*
 * Code-behind for a user control whose constructor only builds the interface declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class EnregistrementBlobView : UserControl
    {
        public EnregistrementBlobView()
        {
            InitializeComponent();
        }
    }
}
