/*
 * The constructor loads the XAML; the class adds no logic.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    public partial class RubriqueView : UserControl
    {
        public RubriqueView()
        {
            InitializeComponent();
        }
    }
}
