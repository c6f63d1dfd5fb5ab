/*
 * User control whose code here only loads the content declared in its XAML markup.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    /// <summary>
    /// Logique d'interaction pour MarcheEditView.xaml
    /// </summary>
    public partial class MarcheEditView : UserControl
    {
        public MarcheEditView()
        {
            // Builds the element tree declared in the XAML.
            InitializeComponent();
        }
    }
}
