using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    /// <summary>
    /// Logique d'interaction pour ONIXView.xaml
    /// </summary>
    public partial class ONIXView
    {
        /// <summary>
        /// Only loads the XAML; the layout is declared in the markup.
        /// </summary>
        public ONIXView()
        {
            InitializeComponent();
        }
    }
}
