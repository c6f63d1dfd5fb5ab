/*
 * Manages one pending ONIX import movement. The constructor loads the movement's list data from
 * the import service, works out from its state id which corrective actions to offer, and sets up a
 * link list for choosing a paper recording. Each action sends the domain service a MouvementAction
 * that carries only the field for that action. The EAN actions are enabled only for a 13-character
 * value that IsbnEanUtils accepts. The paper-link action is enabled only when exactly one entry is
 * in the link data list. After a purge, an EAN action or a paper link, a message box reports the
 * outcome and ActionDone is raised for the host to observe.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    /// <summary>
    /// IDataErrorInfo and IEditableObject are implemented with empty members, so no validation
    /// message is ever reported and edits are never buffered or rolled back.
    /// </summary>
    public class MouvementActionViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        private DataContracts.Data.ImportONIX.MouvementListData m_Data;
        /// <summary>
        /// The same list instance is passed to m_VersPapier.Reload, and its count and first entry
        /// are what the paper-link command reads.
        /// </summary>
        private List<DataContracts.Domain.Enregistrement.InformationsCommerciales.LienEnregistrement> m_VersPapierData;
        private ONIXViewModel m_ONIX;
        private string m_EanPapierRectifie;
        private string m_EanNumeriqueRectifie;
        private bool m_HasActionPurger;
        private bool m_HasActionEANNumerique;
        private bool m_HasActionEANPapier;
        private bool m_HasActionEnregistrementPapier;
        private bool m_HasActionRetraiter;
        /// <summary>
        /// Backing value for ActionDone, a one-shot signal that is cleared when it is read.
        /// </summary>
        private bool m_ActionDoneFlag;
        public ICommand ActionPurgerCommand { get; private set; }
        public ICommand ActionAppliquerEANNumeriqueCommand { get; private set; }
        public ICommand ActionAppliquerEANPapierCommand { get; private set; }
        public ICommand ActionLierPapierCommand { get; private set; }
        public ICommand ActionRetraiterCommand { get; private set; }
        private readonly EnregistrementCommercialViewModel.LiensEnregistrementViewModel m_VersPapier;

        public MouvementActionViewModel(int idMouvement)
        {
            // Must run before AdaptActionWithEtat, which reads Content.IdEtat; m_Data is null
            // until this call returns.
            Reload(idMouvement);

            ActionPurgerCommand = new DelegateCommand(ActionPurger);
            ActionAppliquerEANNumeriqueCommand = new DelegateCommand(ActionAppliquerEANNumerique, CanActionAppliquerEANNumerique);
            ActionAppliquerEANPapierCommand = new DelegateCommand(ActionAppliquerEANPapier, CanActionAppliquerEANPapier);
            ActionLierPapierCommand = new DelegateCommand(ActionLierPapier, CanActionLierPapier);
            ActionRetraiterCommand = new DelegateCommand(ActionRetraiter);

            // Action selon l'état
            AdaptActionWithEtat();
            
            // Composants
            Search.Enregistrement.EnregistrementQuery.QueryParameters parameters = new Search.Enregistrement.EnregistrementQuery.QueryParameters();
            // Category ids come in rank order, minus the three digital-file categories, so the
            // paper-recording search cannot offer a digital-file recording.
            CollectionUtils.AddValues(parameters.IdCategorie, InstanceData.Instance.DescriptionPhysique.AllCategorie.GetIdsByRang().Where(i => i != Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger && i != Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueEnLigne && i != Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat));
            m_VersPapier = new EnregistrementCommercialViewModel.LiensEnregistrementViewModel(parameters, true, false);
            m_VersPapier.OpenLink += new CommonListViewModel.OpenLinkDelegate(OpenLinkCommand.GoToPage);
            m_VersPapier.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(VersPapier_PropertyChanged);
            // Starts empty, so CanActionLierPapier is false until the list holds exactly one
            // entry.
            m_VersPapierData = new List<DataContracts.Domain.Enregistrement.InformationsCommerciales.LienEnregistrement>();
            m_VersPapier.Reload(m_VersPapierData);
        }

        public DataContracts.Data.ImportONIX.MouvementListData Content { get { return m_Data; } }
        
        public string Etat { get { return InstanceData.Instance.ImportONIX.GetEtatMouvement(Content.IdEtat); } }

        /// <summary>
        /// Only m_Data is replaced; the action flags, the cached ONIX view model and change
        /// notifications are left as they were.
        /// </summary>
        public void Reload(int idMouvement)
        {
            // The using block disposes the service holder right after the single call.
            using (ServiceHolder<ServiceContracts.IImportONIXService> client = ServiceFactory.CreateService<ServiceContracts.IImportONIXService>())
            {
                m_Data = client.Proxy.GetMouvementListData(idMouvement);
            }
        }
        public ONIXViewModel ONIX
        {
            get
            {
                // Built once, on first access, from the movement id current at that moment; a
                // later Reload does not rebuild it.
                if (m_ONIX == null)
                    m_ONIX = new ONIXViewModel(new DataContracts.Data.EntiteReference(Constants.Global.TypeEntite.IdMouvement, m_Data.IdMouvement));

                return m_ONIX;
            }
        }

        public string EanPapierRectifie
        {
            get { return m_EanPapierRectifie; }
            set
            {
                // Notifies only on a real change, so setting the same value again raises no
                // PropertyChanged.
                if (value != m_EanPapierRectifie)
                {
                    m_EanPapierRectifie = value;
                    OnPropertyChanged("EanPapierRectifie");
                }
            }
        }

        public string EanNumeriqueRectifie
        {
            get { return m_EanNumeriqueRectifie; }
            set
            {
                if (value != m_EanNumeriqueRectifie)
                {
                    m_EanNumeriqueRectifie = value;
                    OnPropertyChanged("EanNumeriqueRectifie");
                }
            }
        }

        /// <summary>
        /// Sends a purge-only action and ignores any report the service returns, so the deletion
        /// message is shown whatever the outcome.
        /// </summary>
        public void ActionPurger()
        {
            var action = new DataContracts.Domain.ImportONIX.MouvementAction(m_Data.IdMouvement)
            {
                Purge = true
            };

            using (ServiceHolder<ServiceContracts.IImportONIXDomainService> client = ServiceFactory.CreateService<ServiceContracts.IImportONIXDomainService>())
            {
                client.Proxy.UpdateMouvement(action);
            }

            UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Le mouvement a été supprimé", "Mouvement en attente");
            ActionDone = true;
        }

        public void ActionAppliquerEANNumerique()
        {
            // Only EANNumeriqueRectifie is set; every other field keeps whatever the
            // MouvementAction constructor gives it.
            var action = new DataContracts.Domain.ImportONIX.MouvementAction(m_Data.IdMouvement)
            {
                EANNumeriqueRectifie = m_EanNumeriqueRectifie
            };

            MakeAction(action);
        }

        public void ActionAppliquerEANPapier()
        {
            var action = new DataContracts.Domain.ImportONIX.MouvementAction(m_Data.IdMouvement)
            {
                EANPapierRectifie = m_EanPapierRectifie
            };

            MakeAction(action);
        }

        /// <summary>
        /// Null or empty short-circuits before Length is read; a 12-character value such as
        /// "978207036002" fails on length without IsbnEanUtils being called, while a 13-character
        /// one goes on to the EAN check.
        /// </summary>
        public bool CanActionAppliquerEANNumerique()
        {
            return !String.IsNullOrEmpty(EanNumeriqueRectifie) && EanNumeriqueRectifie.Length == 13 && IsbnEanUtils.IsValidEan(EanNumeriqueRectifie, false);
        }

        public bool CanActionAppliquerEANPapier()
        {
            return !String.IsNullOrEmpty(EanPapierRectifie) && EanPapierRectifie.Length == 13 && IsbnEanUtils.IsValidEan(EanPapierRectifie, false);
        }

        /// <summary>
        /// Indexes element 0 without a check, relying on CanActionLierPapier having required
        /// exactly one entry.
        /// </summary>
        public void ActionLierPapier()
        {
            var action = new DataContracts.Domain.ImportONIX.MouvementAction(m_Data.IdMouvement)
            {
                IdEnregistrementRectifie = m_VersPapierData[0].Enregistrement.Id
            };
            
            MakeAction(action);
        }

        /// <summary>
        /// Sends the action, then picks the message from the report's IdClassement: Existant or
        /// Nouveau gives "validated", ExistantRejet or NouveauRejet gives "rejected", and anything
        /// else says the movement stays pending. For example, IdEnregistrement 4521 with Nouveau
        /// gives "L’E4521 vient d’être validé".
        /// </summary>
        private void MakeAction(DataContracts.Domain.ImportONIX.MouvementAction action)
        {
            DataContracts.Domain.ImportONIX.MouvementRapportAction rapport = null;
            using (ServiceHolder<ServiceContracts.IImportONIXDomainService> client = ServiceFactory.CreateService<ServiceContracts.IImportONIXDomainService>())
            {
                rapport = client.Proxy.UpdateMouvement(action);
            }

            var message = "";
            if (rapport.IdClassement == Constants.ImportsFichiers.FichierONIXClassement.Existant
                || rapport.IdClassement == Constants.ImportsFichiers.FichierONIXClassement.Nouveau)
                message = String.Format("L’E{0} vient d’être validé", rapport.IdEnregistrement);
            else if (rapport.IdClassement == Constants.ImportsFichiers.FichierONIXClassement.ExistantRejet
                || rapport.IdClassement == Constants.ImportsFichiers.FichierONIXClassement.NouveauRejet)
                message = String.Format("L’E{0} vient d’être rejeté", rapport.IdEnregistrement);
            else
                message = $"Le mouvement reste en attente";

            UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, message, "Mouvement en attente");
            // Raised only after the message box call returns, so observers react after the user
            // has seen the outcome.
            ActionDone = true;
        }

        /// <summary>
        /// Zero entries or several entries both disable the link command.
        /// </summary>
        public bool CanActionLierPapier()
        {
            return m_VersPapierData.Count == 1;
        }

        /// <summary>
        /// Opens a synthesis dialog around the view model returned by
        /// EnregistrementViewModel.FindOrCreate for the referenced entity.
        /// </summary>
        private void EnregistrementList_OpenLink(DataContracts.Data.EntiteReferenceLibelle erl)
        {
            new EnregistrementSyntheseViewModel(Enregistrement.EnregistrementViewModel.FindOrCreate(erl.EntiteReference)).ExecuteDialog("EnregistrementSynthese", "SyntheseDialogWindow", "Synthèse", 800, -1);
        }

        /// <summary>
        /// Sends a Retraiter-only action; unlike the other actions it shows no message and leaves
        /// ActionDone unchanged.
        /// </summary>
        public void ActionRetraiter()
        {
            var action = new DataContracts.Domain.ImportONIX.MouvementAction(m_Data.IdMouvement)
            {
                Retraiter = true
            };

            using (ServiceHolder<ServiceContracts.IImportONIXDomainService> client = ServiceFactory.CreateService<ServiceContracts.IImportONIXDomainService>())
            {
                client.Proxy.UpdateMouvement(action);
            }
        }

        /// <summary>
        /// Each HasAction* flag is set by AdaptActionWithEtat and notifies only when its value
        /// changes.
        /// </summary>
        public bool HasActionPurger
        {
            get { return m_HasActionPurger; }
            set
            {
                if (value != m_HasActionPurger)
                {
                    m_HasActionPurger = value;
                    OnPropertyChanged("HasActionPurger");
                }
            }
        }

        public bool HasActionEANNumerique
        {
            get { return m_HasActionEANNumerique; }
            set
            {
                if (value != m_HasActionEANNumerique)
                {
                    m_HasActionEANNumerique = value;
                    OnPropertyChanged("HasActionEANNumerique");
                }
            }
        }

        public bool HasActionEANPapier
        {
            get { return m_HasActionEANPapier; }
            set
            {
                if (value != m_HasActionEANPapier)
                {
                    m_HasActionEANPapier = value;
                    OnPropertyChanged("HasActionEANPapier");
                }
            }
        }

        public bool HasActionEnregistrementPapier
        {
            get { return m_HasActionEnregistrementPapier; }
            set
            {
                if (value != m_HasActionEnregistrementPapier)
                {
                    m_HasActionEnregistrementPapier = value;
                    OnPropertyChanged("HasActionEnregistrementPapier");
                }
            }
        }

        public bool HasActionRetraiter
        {
            get { return m_HasActionRetraiter; }
            set
            {
                if (value != m_HasActionRetraiter)
                {
                    m_HasActionRetraiter = value;
                    OnPropertyChanged("HasActionRetraiter");
                }
            }
        }

        /// <summary>
        /// Les actions sont liées à l'état actuel mais ça n'est pas sûr...
        /// </summary>
        private void AdaptActionWithEtat()
        {
            // Defaults: purge and paper-recording link on, everything else off; a state id not
            // listed in the switch, such as 7 or 11, keeps exactly these defaults.
            HasActionPurger = true;
            HasActionRetraiter = false;
            HasActionEANNumerique = false;
            HasActionEANPapier = false;
            HasActionEnregistrementPapier = true;

            // Each case only adjusts the defaults. State 6 ends with purge, paper link and both
            // EAN actions; states 8 to 10 turn everything off; state 15 leaves purge and
            // retraiter.
            switch (Content.IdEtat)
            {
                case 8:
                case 9:
                case 10:
                    HasActionPurger = false;
                    HasActionEnregistrementPapier = false;
                    break;

                case 1:
                    HasActionEANPapier = true;
                    break;

                case 2:
                    HasActionRetraiter = true;
                    break;

                case 3:
                    HasActionEnregistrementPapier = true;
                    break;

                case 4:
                    HasActionRetraiter = true;
                    break;

                case 5:
                    HasActionEnregistrementPapier = false;
                    HasActionEANNumerique = true;
                    break;

                case 6:
                    HasActionEANPapier = true;
                    HasActionEANNumerique = true;
                    break;

                case 12:
                    HasActionRetraiter = true;
                    break;

                case 13:
                    HasActionEnregistrementPapier = false;
                    HasActionEANNumerique = true;
                    break;

                case 14:
                    HasActionEANPapier = true;
                    break;

                case 15:
                    HasActionEnregistrementPapier = false;
                    HasActionRetraiter = true;
                    break;

                case 16:
                    HasActionRetraiter = true;
                    HasActionEANPapier = true;
                    break;
            }
        }

        /// <summary>
        /// Reading consumes the signal: a true value is reset to false without notification, so
        /// after setting true the first read gives true and the next gives false. Setting true
        /// again then raises PropertyChanged anew.
        /// </summary>
        public bool ActionDone
        {
            get
            {
                if (m_ActionDoneFlag)
                {
                    m_ActionDoneFlag = false;
                    return true;
                }
                else
                    return false;
            }
            set
            {
                if (value != m_ActionDoneFlag)
                {
                    m_ActionDoneFlag = value;
                    OnPropertyChanged("ActionDone");
                }
            }
        }

        /// <summary>
        /// Exposes the link list built in the constructor, whose data list feeds the paper-link
        /// command.
        /// </summary>
        public EnregistrementCommercialViewModel.LiensEnregistrementViewModel VersPapier { get { return m_VersPapier; } }

        private void VersPapier_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// No-op, so changes made through bindings take effect immediately and cannot be cancelled.
        /// </summary>
        public void BeginEdit()
        {
        }

        public void CancelEdit()
        {
        }

        public void EndEdit()
        {
        }

        /// <summary>
        /// Both members always return null, so bound fields never show errors; invalid EAN input is
        /// held back only by the command predicates.
        /// </summary>
        public string Error { get { return null; } }
        public string this[string columnName] { get { return null; } }
    }
}
