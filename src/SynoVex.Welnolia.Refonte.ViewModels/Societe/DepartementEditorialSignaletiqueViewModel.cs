/*
 * Edits the descriptive data of one editorial department, found by the id given to the
 * constructor. Loading fetches the model from IActeurJuridiqueDomainService, then wraps its
 * appellation list and start date in child view models and refreshes the three text properties,
 * which read and write the model directly. Validation comes from the appellation list and the date
 * child, and saving calls PrepareForUpdate and then sends the whole model through the same
 * service. Changes of the appellation child are raised again as "AppellationList", while date
 * changes are copied back into the model.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using System;
using System.ComponentModel;
using System.Linq;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class DepartementEditorialSignaletiqueViewModel : FichePartEditViewModelBase
    {
        /// <summary>
        /// The id is fixed at construction and used by every reload.
        /// </summary>
        private readonly int m_IdDepartementEditorial;
        public InstanceData m_InstanceData;
        /// <summary>
        /// The text properties read and write this model directly, so they need a loaded model; it
        /// is null after ClearImplementation.
        /// </summary>
        private DepartementEditorialSignaletique m_DepartementEditorialSignaletique;

        private AppellationListViewModel m_AppellationList;

        private ObvoLioDateViewModel m_DateDebut;


        public AppellationListViewModel AppellationList
        {
            get
            {
                return m_AppellationList;
            }

            set
            {
                // The old list is unhooked before it is replaced, so a list that has been dropped
                // no longer raises "AppellationList" here; null is accepted and is used when
                // clearing.
                if (m_AppellationList != null)
                {
                    m_AppellationList.PropertyChanged -= AppellationList_PropertyChanged;
                }

                m_AppellationList = value;

                if (m_AppellationList != null)
                {
                    m_AppellationList.PropertyChanged += AppellationList_PropertyChanged;
                }

                OnPropertyChanged("AppellationList");
            }
        }

        public ObvoLioDateViewModel DateDebut
        {
            get
            {
                return m_DateDebut;
            }
            private set
            {
                // The same unhook-then-hook pattern as AppellationList applies, so only the
                // current date child can write into the model.
                if (m_DateDebut != null)
                {
                    m_DateDebut.PropertyChanged -= DateDebut_PropertyChanged;
                }
                m_DateDebut = value;
                if (m_DateDebut != null)
                {
                    m_DateDebut.PropertyChanged += DateDebut_PropertyChanged;
                }

                OnPropertyChanged("DateDebut");
            }
        }



        public string CnufEditeur
        {
            get
            {
                return m_DepartementEditorialSignaletique.CnufEditeur;
            }
            set
            {
                // The model is written and a change raised only for a new value, so setting the
                // same text again does nothing.
                if (value != m_DepartementEditorialSignaletique.CnufEditeur)
                {
                    m_DepartementEditorialSignaletique.CnufEditeur = value;
                    OnPropertyChanged("CnufEditeur");
                }
            }
        }

        public string Commentaire
        {
            get
            {
                return m_DepartementEditorialSignaletique.Commentaire;
            }
            set
            {
                if (value != m_DepartementEditorialSignaletique.Commentaire)
                {
                    m_DepartementEditorialSignaletique.Commentaire = value;
                    OnPropertyChanged("Commentaire");
                }
            }
        }

        public string CommentaireEditorial
        {
            get
            {
                return m_DepartementEditorialSignaletique.CommentaireEditorial;
            }
            set
            {
                if (value != m_DepartementEditorialSignaletique.CommentaireEditorial)
                {
                    m_DepartementEditorialSignaletique.CommentaireEditorial = value;
                    OnPropertyChanged("CommentaireEditorial");
                }
            }
        }

        public DepartementEditorialSignaletiqueViewModel(int idDepartementEditorial)
        {
            m_IdDepartementEditorial = idDepartementEditorial;
            m_InstanceData = InstanceData.Instance;
            // The id and instance data are stored before Reload, since the load step fetches by
            // m_IdDepartementEditorial.
            Reload();
        }

        #region IDataErrorInfo Member
        public override string Error
        {
            // All five columns are joined, but the last three never report an error, so only the
            // appellations and the start date can fail.
            get { return this.ConcatenatedColumnErrors(new[] { "AppellationList", "DateDebut", "CnufEditeur", "Commentaire", "CommentaireEditorial" }); }
        }
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "AppellationList":
                        // A child that is null, as after a clear, gives no error instead of
                        // throwing; the break falls through to the null at the end.
                        if (AppellationList != null)
                        {
                            return AppellationList.Error;
                        }
                        break;
                    case "DateDebut":
                        if (DateDebut != null)
                        {
                            return DateDebut.Error;
                        }
                        break;
                    case "CnufEditeur":
                    case "Commentaire":
                    case "CommentaireEditorial":
                        return null;
                    default:
                        // Any column name not listed here throws.
                        throw new NotImplementedException();
                }

                return null;
            }
        }
        #endregion

        #region FichePartEditViewModelBase impl

        protected override EventArgs SaveImplementation()
        {
            // PrepareForUpdate runs on the model before the whole model is sent; the using block
            // disposes the service after the call.
            m_DepartementEditorialSignaletique.PrepareForUpdate();

            using (var service = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
            {
                service.Proxy.UpdateDepartementEditorialSignaletique(m_DepartementEditorialSignaletique);
            }

            return null;
        }

        protected override bool ReloadImplementation()
        {
            using (var service = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
            {
                // load model from service
                m_DepartementEditorialSignaletique = service.Proxy.GetDepartementEditorialSignaletique(m_IdDepartementEditorial);
            }

            // Appellations here are edited with forMarque false, so a newly added libelle starts
            // with a null FormeNormee.
            AppellationList = new AppellationListViewModel(m_DepartementEditorialSignaletique.AppellationList, false);
            // The date child is built from the model's start date with uncertain and BC dates
            // turned off; assigning it through the setter hooks the handler that copies dates
            // back.
            DateDebut = new ObvoLioDateViewModel(m_DepartementEditorialSignaletique.DateDebut)
            {
                CanBeUncertain = false,
                CanBeBC = false
            };

            // These properties have no stored value of their own, so after the model is replaced
            // they must be announced so bindings read the new text.
            OnPropertyChanged("CnufEditeur");
            OnPropertyChanged("Commentaire");
            OnPropertyChanged("CommentaireEditorial");

            return true;
        }

        protected override void ClearImplementation()
        {
            // The children are cleared through their setters so their handlers are unhooked as
            // well.
            m_DepartementEditorialSignaletique = null;
            AppellationList = null;
            DateDebut = null;
        }
        #endregion

        private void AppellationList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any change inside the appellation list is raised as "AppellationList", so its error
            // and bindings are read again.
            OnPropertyChanged("AppellationList");
        }

        private void DateDebut_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a "Date" change is copied to the model; this copy is the only way a start date
            // edit reaches the model that SaveImplementation sends.
            if (e.PropertyName == "Date")
            {
                m_DepartementEditorialSignaletique.DateDebut = DateDebut.Date;
            }
        }
    }
}
