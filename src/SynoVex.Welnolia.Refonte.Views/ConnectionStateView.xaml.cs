/*
 * Code-behind whose only work is loading the control's XAML in the constructor; everything it
 * shows is defined in that markup.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Logique d'interaction pour ConnectionStateView.xaml
    /// </summary>
    public partial class ConnectionStateView : UserControl
    {
        #region Constructeurs

        public ConnectionStateView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
