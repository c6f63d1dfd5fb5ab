/*
 * Code-behind that only loads the view's XAML through InitializeComponent.
 */
using System.CodeDom.Compiler;

namespace SynoVex.Utility.ViewModels.Tree
{
    public partial class TreeComboBoxView
    {
        public TreeComboBoxView()
        {
            this.InitializeComponent();
        }
    }
}
