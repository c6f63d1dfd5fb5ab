using System;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System.Windows;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// Scan screen for one lot. Each reload asks the service for the item matching the current EAN,
    /// along with the scanned and remaining counts.
    /// </summary>
    public class LotScanViewModel : FichePartEditViewModelBase
    {
        private ScanningData m_Model;
        private LotData m_Data;
        
        private Action m_ScanHeaderRefresh;
        private bool m_IsFocused;

        public System.Windows.Input.ICommand ScanCommand { get; private set; }
        public System.Windows.Input.ICommand RechercherCommand { get; private set; }
        public System.Windows.Input.ICommand EanEnterCommand { get; private set; }

        private string m_Ean;

        public LotScanViewModel(LotData data, Action scanHeaderRefresh)
        {
            // The commands are created before Reload, and Reload calls scanHeaderRefresh, so that
            // callback must not be null.
            this.ScanCommand = new DelegateCommand(() => Scan(), () => CanScan);
            this.RechercherCommand = new DelegateCommand(() => Rechercher(), () => CanRechercher);
            this.EanEnterCommand = new DelegateCommand(() => RechercherViaEnter(), () => CanRechercher);

            m_Data = data;
            m_ScanHeaderRefresh = scanHeaderRefresh;
            Reload();

            //Focus sur la case scan
            //Compatibilité avec l'ancien mécanisme de focus
            this.IsFocused = true;
        }

        public bool IsFocused
        {
            get { return m_IsFocused; }
            set 
            { 
                m_IsFocused = value;
                // The notification is raised only when the value is set to true. Setting it to
                // true again therefore re-triggers focus, while false is silent.
                if (m_IsFocused)
                {
                    OnPropertyChanged("IsFocused");
                }
            }
        }

        public Visibility IsuVisibility
        {
            // This guards against a null model, unlike the other getters.
            get { return m_Model == null || m_Model.IdIsu == null ? Visibility.Collapsed : Visibility.Visible; }
        }

        public string NbNoticesPanier
        {
            get { return string.Format("{0} scannées - {1} restantes", m_Model.NbNoticesScanneesPanier, m_Model.NbNoticesRestantesPanier); }
        }

        public string NbNoticesLot
        {
            get 
            {
                //Si on est un envoi d'accompagnement => on affiche sans reste à scanner
                if (m_Model.NbNoticesRestantesLot == null)
                    return "";

                return string.Format("{0} scannées - {1} restantes", m_Model.NbNoticesScanneesLot, m_Model.NbNoticesRestantesLot.Value); 
            }
        }

        public string EanNatif
        {
            get { return m_Model.EanNatif; }
        }

        public int? IdIsu
        {
            get { return m_Model.IdIsu; }
        }

        public DateTime? ScanQuand
        {
            get 
            {
                if (m_Model.Scan == null)
                    return null;

                return m_Model.Scan.Quand;
            }
        }

        public string ScanQui
        {
            get 
            {
                if (m_Model.Scan == null)
                    return "";

                return InstanceData.Instance.Systeme.UtilisateurData[m_Model.Scan.IdUtilisateur].Code;
            }
        }

        public string IsuBarCode
        {
            get { return m_Model.IsuBarCode; }
        }

        public bool HasCommunication
        {
            get { return m_Model.HasCommunication; }
        }

        /// <summary>
        /// 0075181 : Envois aux tiers : Suppression AGL
        /// </summary>
        public bool HasCouverture
        {
            // This returns the negation of the model's HasCouverture flag.
            get { return !m_Model.HasCouverture; }
        }

        public bool HasTDM
        {
            get { return m_Model.HasTDM; }
        }

        public string Ean
        {
            get { return m_Ean; }
            set
            {
                if (value != m_Ean)
                {
                    m_Ean = value;
                    OnPropertyChanged("Ean");
                }
            }
        }

        private void Scan()
        {
            // The flag is set before Save so that the service receives it. Reload then fetches the
            // recorded scan, which disables CanScan.
            m_Model.ScanDone = true;
            Save();
            Reload();
            IsFocused = true;
        }

        private bool CanScan
        {
            // Scanning is allowed only when an item was found and has not been scanned yet, so
            // each item is scanned once.
            get { return m_Model != null && m_Model.Scan == null && m_Model.IdIsu != null; }
        }

        /// <summary>
        /// 0074329 : Si l'EAN est vide => Scan
        ///      idem si ean remplie mais idIsu pas encore remplie et qu'on arrive à scanner sans avoir fait de recherche
        /// </summary>
        private void RechercherViaEnter()
        {
            // Enter scans only when the field is exactly empty and a scan is possible. A null Ean,
            // as at start-up, goes to the search instead.
            if(Ean == "" && CanScan)
            {
                Scan();
            }
            else
            {
                Rechercher();
            }
        }

        private void Rechercher()
        {
            //Dans tous les cas on recharge les données :
            // - cela permet de mettre à jour l'eanNatif sans jamais sauvegarder => peu jouer sur la validation du bouton Scan
            // - on conserve la logique de raffraichissement de la liste en haut de page depuis 16.07.00
            //   car lorsqu'on fait sa requête avec l'EAN, on reçoit des infos mises à jour dans la tabscan (nb de notices restantes)
            //   => informations affichées en haut de la liste au dessus de l'EAN
            Reload();

           // No item was found for this EAN. The message wording depends on whether the lot type
           // is SchemaEnvoiRemix.
           if (m_Model.IdIsu == null)
           {
               string message;
               if (Data.Type.Id == Constants.Lot.Type.IdSchemaEnvoiRemix)
               {
                   message = String.Format("L'EAN renseigné ({0}) ne fait pas partie du panier", m_Model.EanNatif);
               }
               else
               {
                   message = String.Format("L'EAN renseigné ({0}) ne fait pas partie du lot", m_Model.EanNatif);
               }
               UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK,
                  message, "EAN");
           }

            // The field is cleared after the request, so the next reload sends an empty EAN unless
            // a new one is typed.
            Ean = ""; //on réinitialise le champ EAN
        }
        private bool CanRechercher
        {
            //0074329 : Pour faire des recherches sur nombre chiffres différents de 0-8-10-12-13
            get { return true; }
        }

        public LotData Data
        {
            get { return m_Data; }
        }

        protected override bool ReloadImplementation()
        {
            using (var lot = ServiceFactory.CreateService<ILotDomainService>())
            {
                 // The request takes the lot id and the EAN currently typed. The model is replaced
                 // each time.
                 m_Model = lot.Proxy.RequestScan(m_Data.IdLot, Ean);
            }

            OnPropertyChanged("IsuVisibility");
            OnPropertyChanged("NbNoticesPanier");
            OnPropertyChanged("NbNoticesLot");
            OnPropertyChanged("EanNatif");
            OnPropertyChanged("IdIsu");
            OnPropertyChanged("ScanQuand");
            OnPropertyChanged("ScanQui");
            OnPropertyChanged("IsuBarCode");
            OnPropertyChanged("HasCommunication");
            OnPropertyChanged("HasCouverture");
            OnPropertyChanged("HasTDM");

            // This runs on every reload, including the one in the constructor.
            m_ScanHeaderRefresh(); //Rafraichissement du header pour met à jour le nb de notices à scanner
            // ATTENTION - L'entête est partagée avec la fiche isu, des modifications sur l'entête affecte les deux fiches

            return true;
        }

        protected override EventArgs SaveImplementation()
        {
            using (var lot = ServiceFactory.CreateService<ILotDomainService>())
            {
                lot.Proxy.ScanDone(m_Model);
            }
            // No extra change information is returned after a scan.
            return null;
        }

        protected override void ClearImplementation()
        {
        }

        public override string Error
        {
            get { return null; }
        }
        
        public override string this[string columnName]
        {
            get { return null; }
        }

    }
}
