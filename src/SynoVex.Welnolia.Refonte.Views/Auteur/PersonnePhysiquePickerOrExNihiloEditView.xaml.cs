/*
 * Only loads the view's XAML at construction; display and input come from the markup and its
 * DataContext.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Interaction logic for PersonnePhysiquePickerOrExNihiloEditView.xaml
    /// </summary>
    public partial class PersonnePhysiquePickerOrExNihiloEditView : UserControl
    {
        public PersonnePhysiquePickerOrExNihiloEditView()
        {
            InitializeComponent();
        }
    }
}
