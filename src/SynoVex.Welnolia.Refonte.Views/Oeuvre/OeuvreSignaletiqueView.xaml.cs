/*
 * Code-behind for the signaletique view: the constructor only loads the XAML-defined content, with
 * no other logic.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Oeuvre
{
    /// <summary>
    /// Logique d'interaction pour OeuvreSignaletiqueView.xaml
    /// </summary>
    public partial class OeuvreSignaletiqueView : UserControl
    {
        public OeuvreSignaletiqueView()
        {
            InitializeComponent();
        }
    }
}
