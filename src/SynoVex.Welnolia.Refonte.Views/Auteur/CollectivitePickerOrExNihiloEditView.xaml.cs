/*
 * Builds the view from its XAML and nothing more; its behavior comes from the markup and its
 * DataContext.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Interaction logic for CollectivitePickerOrExNihiloEditView.xaml
    /// </summary>
    public partial class CollectivitePickerOrExNihiloEditView : UserControl
    {
        public CollectivitePickerOrExNihiloEditView()
        {
            InitializeComponent();
        }
    }
}
