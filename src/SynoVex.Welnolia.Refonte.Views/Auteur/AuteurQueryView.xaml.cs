using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// The criteria every author search view shows below its own.
    /// </summary>
    public partial class AuteurQueryView : UserControl
    {
        public AuteurQueryView()
        {
            InitializeComponent();
        }
    }
}
