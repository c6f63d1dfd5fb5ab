/*
 * User control with no code of its own besides loading its XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class EnregistrementIndexationView : UserControl
    {
        public EnregistrementIndexationView()
        {
            InitializeComponent();
        }
    }
}
