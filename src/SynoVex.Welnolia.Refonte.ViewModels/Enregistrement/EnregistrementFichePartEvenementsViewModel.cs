/*
 * Loads the events block of one record through the domain service and exposes it as a list view
 * model for a read-only form part. The record id is fixed at construction. Each reload fetches a
 * fresh BlocEvenements, wraps it in a model and replaces EvenementListViewModel, which raises a
 * change notification, and clearing sets the list to null. Saving throws, and validation always
 * reports no error.
 */
using System;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.FichePartEvenementsParts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementFichePartEvenementsViewModel : FichePartEditViewModelBase
    {
        #region Private Fields

        private EvenementListViewModel m_EvenementListViewModel;

        private EnregistrementFichePartEvenementsModel m_EnregistrementFichePartEvenementsModel;

        private readonly Int32 m_IdEnregistrement;
        
        #endregion
        
        #region Constructor
        
        public EnregistrementFichePartEvenementsViewModel(Int32 idEnregistrement)
        {
            // Assigned before Reload is called, since ReloadImplementation reads it to pick which
            // record's events to fetch.
            m_IdEnregistrement = idEnregistrement;
  
            Reload();
        }
        
        #endregion
        
        #region Public Properties

        public EvenementListViewModel EvenementListViewModel
        {
            get { return m_EvenementListViewModel; }

            set
            {
                // Only a different instance is stored and announced, so assigning the same list
                // again raises no PropertyChanged.
                if (value != m_EvenementListViewModel)
                {
                    m_EvenementListViewModel = value;

                    OnPropertyChanged("EvenementListViewModel");
                }
            }
        }
        
        #endregion
        
        #region Protected Methods

        protected override EventArgs SaveImplementation()
        {
            throw new NotSupportedException();
        }

        protected override Boolean ReloadImplementation()
        {
            BlocEvenements blocEvenements;

            // The service is disposed as soon as the block is read, and the model and list are
            // built afterwards from the returned data only.
            using (var enregistrementDomainService = ServiceFactory.CreateService<IEnregistrementDomainService>())
            {
                blocEvenements = enregistrementDomainService.Proxy.GetBlocEvenement(m_IdEnregistrement);
            }

            m_EnregistrementFichePartEvenementsModel = new EnregistrementFichePartEvenementsModel(blocEvenements);

            // Assigning through the property instead of the field raises PropertyChanged, so a
            // bound view picks up the new list.
            EvenementListViewModel = new EvenementListViewModel(m_EnregistrementFichePartEvenementsModel.EvenementModelList);

            return true;
        }

        protected override void ClearImplementation()
        {
            EvenementListViewModel = null;
            
        }
        
        #endregion
        
        #region IDataErrorInfo

        public override String Error
        {
            get
            {
                // An empty string from Error and from the indexer means no validation error, for
                // the part and for every column.
                return "";
            }
        }
        
        public override String this[String columnName]
        {
            get
            {
                return "";
            }
        }
        #endregion

    }
}
