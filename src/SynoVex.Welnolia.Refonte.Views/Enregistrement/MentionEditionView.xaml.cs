/*
 * Code-behind for a user control that only initializes its XAML-defined components.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class MentionEditionView : UserControl
    {
        public MentionEditionView()
        {
            InitializeComponent();
        }
    }
}
