/*
 * Code-behind for a user control that only loads its layout from XAML and adds no handlers or
 * state.
 */
using System.Windows;
using System.Windows.Controls;



namespace SynoVex.Welnolia.Refonte.Views.ProfilDescriptionPhysique
{
    /// <summary>
    /// Interaction logic for DescriptionPhysiqueFamilleCatégorieQueryView.xaml
    /// </summary>
    public partial class DescriptionPhysiqueFamilleCatégorieQueryView : UserControl
    {
        public DescriptionPhysiqueFamilleCatégorieQueryView()
        {
            // Builds the XAML-defined content; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
