/*
 * Builds a flux selection list for a combo box from the flux entries in the shared InstanceData
 * lot data. It also exposes the chosen flux id and an enabled flag, and both raise a change
 * notification only when their value actually differs.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    using System.Collections.ObjectModel;
    using System.Linq;

    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Utility.ViewModels;

    public class FluxComboViewModel : ViewModelBase
    {
        #region Constructors

        public FluxComboViewModel()
        {
            // The list is read once, at construction; each entry becomes a new FluxViewModel built
            // from the flux id alone, so later changes to the shared list do not show up here.
            this.FluxList =
                new ObservableCollection<FluxViewModel>(
                    InstanceData.Instance.Lot.FluxList.Select(f => new FluxViewModel(f.Id)));

            this.IsEnabled = true;
        }

        #endregion

        #region Public Properties

        public ObservableCollection<FluxViewModel> FluxList { get; set; }

        /// <summary>
        /// Starts at 0 until set, and 0 is not checked against the ids in FluxList.
        /// </summary>
        public byte IdFlux
        {
            get
            {
                return m_IdFlux;
            }

            set
            {
                if (this.IdFlux != value)
                {
                    m_IdFlux = value;
                    this.OnPropertyChanged("IdFlux");
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }

            set
            {
                if (value != m_IsEnabled)
                {
                    m_IsEnabled = value;
                    this.OnPropertyChanged("IsEnabled");
                }
            }
        }

        #endregion

        #region Private Fields

        private byte m_IdFlux;

        private bool m_IsEnabled;

        #endregion
    }
}
