/*
 * WPF user control code-behind whose only work is loading its XAML in the constructor.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
    public partial class ActeurJuridiqueSignaletiqueView : UserControl
    {
        public ActeurJuridiqueSignaletiqueView()
        {
            InitializeComponent();
        }
    }
}
