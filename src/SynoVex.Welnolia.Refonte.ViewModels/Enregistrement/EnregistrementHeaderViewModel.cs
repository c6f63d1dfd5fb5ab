/*
 * Wraps a record view model so a header view can bind to it; it only holds the reference and adds
 * no behaviour.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    using SynoVex.Utility.ViewModels;

    public class EnregistrementHeaderViewModel : ViewModelBase
    {
        public EnregistrementViewModel EnregistrementViewModel { get; private set; }

        public EnregistrementHeaderViewModel(EnregistrementViewModel enregistrementViewModel)
        {
            EnregistrementViewModel = enregistrementViewModel;
        }
    }
}
