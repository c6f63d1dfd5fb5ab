/*
 * WPF user control code-behind; the constructor just loads its markup through InitializeComponent.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
    public partial class ActeurJuridiqueConstellationView : UserControl
    {
        public ActeurJuridiqueConstellationView()
        {
            InitializeComponent();
        }
    }
}
