/*
 * Shows and edits the management milestones of one lot. It loads a LotGestion model from
 * ILotDomainService, copies its dates and validations into the LotData it was handed, and raises a
 * property change on Data. Its validation command saves the model, reloads it, and returns a
 * Gestion change notice to the owning record screen.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotGestionViewModel : FichePartEditViewModelBase
    {
        #region Fields

        private LotGestion m_Model;

        private LotData m_Data;
        /// <summary>
        /// Passed to both the load and the update calls, so the service can return and accept a
        /// scanner-operator variant.
        /// </summary>
        private readonly Boolean m_ForScanneriste;

        #endregion

        #region Properties
        public LotData Data
        {
            get { return m_Data; }
            // The setter notifies only when the reference changes, so changing fields on the same
            // object raises nothing.
            set
            {
                if (m_Data != value)
                {
                    m_Data = value;
                    OnPropertyChanged("Data");
                }
            }
        }

        public Boolean ForScanneriste
        {
            get { return m_ForScanneriste; }
        }

        #endregion

        #region Commands

        public ICommand ValidationCommand { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public LotGestionViewModel(LotData data, bool forScanneriste)
        {
            m_ForScanneriste = forScanneriste;

            // The command is enabled only once a model has loaded and that model reports it can be
            // validated.
            ValidationCommand = new DelegateCommand(Validation, CanValidation);

            // m_Data and m_ForScanneriste are assigned before Reload, because the reload override
            // below reads both.
            m_Data = data;

            Reload();
        }

        #endregion

        private void Validation()
        {
            Save();
        }

        private bool CanValidation()
        {
            return (m_Model != null && m_Model.CanValidate);
        }

        protected override Boolean ReloadImplementation()
        {
            // Init
            using (var service = ServiceFactory.CreateService<ILotDomainService>())
            {
                // The model is requested by lot id, together with the scanner-operator flag.
                m_Model = service.Proxy.GetLotGestion(m_Data.IdLot, m_ForScanneriste);
            }

            // Données dans la fiche.
            m_Data.Etat = m_Model.Etat;
            // These writes go into the LotData instance passed to the constructor, so any other
            // holder of that same object sees the new values.
            m_Data.Creation = m_Model.Creation;
            m_Data.Nommage = m_Model.Nommage;
            m_Data.ValidationCRE = m_Model.ValidationCRE;
            m_Data.ValidationSCAN = m_Model.ValidationSCAN;
            m_Data.ImportImages = m_Model.ImportImages;
            m_Data.ImportXML = m_Model.ImportXML;
            m_Data.ValidationCOE = m_Model.ValidationCOE;
            m_Data.ValidationCRED = m_Model.ValidationCRED;
            m_Data.ValidationCCRE = m_Model.ValidationCCRE;
            // Setting Data to null and then back to the same object makes the setter raise
            // PropertyChanged twice, so bindings on Data refresh even though the reference did not
            // change.
            var tmp = m_Data;
            Data = null;
            Data = tmp;

            return true;
        }

        protected override EventArgs SaveImplementation()
        {
            using (var service = ServiceFactory.CreateService<ILotDomainService>())
            {
                service.Proxy.UpdateLotGestion(m_Model, m_ForScanneriste);
            }
            // Reloading after the update replaces m_Model with the server's copy and refreshes the
            // shared LotData fields.
            Reload();

            // The owning screen treats a Gestion change only as dirtying the data, with no reload
            // or visibility recompute.
            return new LotChangedExtraInfo { Change = LotChangedExtraInfo.ChangeType.Gestion};
        }

        protected override void ClearImplementation() { }

        #region IDataErrorInfo

        /// <summary>
        /// Both error members return null, so this view never reports validation errors.
        /// </summary>
        public override string Error
        {
            get { return null; }
        }

        public override string this[string columnName]
        {
            get { return null; }
        }

        #endregion
    }
}
