/*
 * Code-behind for the XAML view; its constructor only loads the markup.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UserInterface.Oeuvre
{
    public partial class ConstellationView
    {
        public ConstellationView()
        {
            InitializeComponent();
        }
    }
}
