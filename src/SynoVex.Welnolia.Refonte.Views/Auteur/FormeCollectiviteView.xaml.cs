/*
 * Plain code-behind: InitializeComponent loads the XAML, and no handlers or state are added.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Interaction logic for FormeCollectiviteView.xaml
    /// </summary>
    public partial class FormeCollectiviteView : UserControl
    {
        public FormeCollectiviteView()
        {
            InitializeComponent();
        }
    }
}
