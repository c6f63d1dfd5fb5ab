/*
 * Code-behind for the query view: it only loads the XAML-defined layout and adds no behaviour of
 * its own.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Oeuvre
{
    /// <summary>
    /// Logique d'interaction pour OeuvreQueryView.xaml
    /// </summary>
    public partial class OeuvreQueryView : UserControl
    {
        #region Constructors (1) 

        public OeuvreQueryView()
        {
            InitializeComponent();
        }

        #endregion Constructors 
    }
}
