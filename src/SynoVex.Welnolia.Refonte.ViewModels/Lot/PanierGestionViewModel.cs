/*
 * Backs the management screen of a panier. It loads the panier's management model and its isu list
 * from the lot domain service, and on validation it saves the model and groups isus that have no
 * lot into new lots. Both constructors end in Reload, so m_Model, m_Data and m_IsusList are filled
 * before the view binds; the LotData constructor first fetches the PanierData by IdPanier.
 * ValidationCommand runs Save and is enabled only while the loaded model reports CanValidate.
 * SaveImplementation writes the model, creates one lot per group of unlinked isus, attaches each
 * isu to its lot, then reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer.Lot;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class PanierGestionViewModel : FichePartEditViewModelBase
    {
        /// <summary>
        /// Management state returned by GetPanierGestion. It is null until the first reload
        /// completes.
        /// </summary>
        private PanierGestion m_Model;
        /// <summary>
        /// Isu list of the panier, replaced on every reload. SaveImplementation reads it to find
        /// isus that have no IdLot yet.
        /// </summary>
        public PanierDescription m_IsusList;

        /// <summary>
        /// Contient également les infos panier
        /// </summary>
        private PanierData m_Data;

        /// <summary>
        /// Sent with every GetPanierGestion and UpdatePanierGestion call, so the model loaded and
        /// saved always matches the role chosen at construction. Nothing changes it afterwards.
        /// </summary>
        private bool m_ForScanneriste;

        public System.Windows.Input.ICommand ValidationCommand { get; private set; }

        /// <summary>
        /// Precondition: data.IdPanier must have a value, since Nullable.Value throws
        /// InvalidOperationException otherwise. The full PanierData is fetched through ILotService
        /// before Reload needs m_Data.IdPanier.
        /// </summary>
        public PanierGestionViewModel(LotData data, bool forScanneriste)
        {
            m_ForScanneriste = forScanneriste;
            ValidationCommand = new DelegateCommand(Validation, CanValidation);
            //charger le panier à partir de son n°
            using (var lotSrv = SynoVex.Welnolia.Refonte.ClientLayer.Services.ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.ILotService>())
            {
                m_Data = lotSrv.Proxy.GetPanierData(data.IdPanier.Value);
            }

            Reload();
        }

        /// <summary>
        /// Keeps the caller's PanierData instance, so the validation fields that
        /// ReloadImplementation writes into m_Data also show on the caller's object.
        /// </summary>
        public PanierGestionViewModel(PanierData data, bool forScanneriste)
        {
            m_ForScanneriste = forScanneriste;
            ValidationCommand = new DelegateCommand(Validation, CanValidation);

            m_Data = data;

            Reload();
        }

        public PanierData Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                // Only a different reference raises the change. This is why ReloadImplementation
                // sets null and then the same object back.
                if (m_Data != value)
                {
                    m_Data = value;
                    OnPropertyChanged(nameof(Data));
                }
            }
        }

        public bool ForScanneriste
        {
            get
            {
                return m_ForScanneriste;
            }
        }

        public string RaisonNonValidation
        {
            get
            {
                // Reads from m_Model, so it reflects the model loaded by the latest reload.
                return m_Model.RaisonNonValidation;
            }
        }

        private void Validation()
        {
            Save();
        }

        private bool CanValidation()
        {
            // A null model, before any reload, disables validation instead of throwing.
            return (m_Model != null && m_Model.CanValidate);
        }

        protected override bool ReloadImplementation()
        {
            //On charge le PanierGestion , les infos nécessaires
            //le CanValidate
            //la raison de blocage
            using (var lotSrv = SynoVex.Welnolia.Refonte.ClientLayer.Services.ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.ILotDomainService>())
            {
                // The model must come first, because the fields copied below come from it.
                m_Model = lotSrv.Proxy.GetPanierGestion(m_Data.IdPanier, m_ForScanneriste);
            }

            // Mirror the model's creation and validation fields into m_Data, so views bound to
            // Data show the state the service just returned.
            m_Data.Creation = m_Model.Creation;
            m_Data.ValidationCCRE = m_Model.ValidationCCRE;
            m_Data.ValidationSCAN = m_Model.ValidationSCAN;
            m_Data.RaisonNonValidation = m_Model.RaisonNonValidation;
            // Assigning the same reference again would raise nothing because of the setter's
            // guard. Passing through null raises two notifications, which makes bindings re-read
            // the mutated fields.
            var prevVal = m_Data;
            Data = null;
            Data = prevVal;


            using (var lotSrv = SynoVex.Welnolia.Refonte.ClientLayer.Services.ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.ILotDomainService>())
            {
                m_IsusList = lotSrv.Proxy.GetPanierIsuList(m_Data.IdPanier);
            }

            return true;
        }

        protected override EventArgs SaveImplementation()
        {
            using (var lotSrv = SynoVex.Welnolia.Refonte.ClientLayer.Services.ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.ILotDomainService>())
            {
                // The model is saved first. Lot creation below runs only when the isu list has at
                // least one entry.
                lotSrv.Proxy.UpdatePanierGestion(m_Model, m_ForScanneriste);
            }

            if (m_IsusList != null && m_IsusList.Isus != null && m_IsusList.Isus.Count > 0)
            {
                using (var lotSrv = SynoVex.Welnolia.Refonte.ClientLayer.Services.ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.ILotDomainService>())
                {
                    List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData> isusSansLiason = new List<DescriptionListData>();
                    List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData> isusSansLiasonAScanDirecte = new List<DescriptionListData>();

                    //Récupérer les isus sans liaisons
                    isusSansLiason = m_IsusList.Isus.Where(x => !x.IdLot.HasValue && !x.IsScanDirect).ToList();
                    // Together with the line above, this keeps only isus without an IdLot and
                    // splits them by IsScanDirect. The two lists get different grouping rules and
                    // lot arguments below.
                    isusSansLiasonAScanDirecte = m_IsusList.Isus.Where(x => !x.IdLot.HasValue && x.IsScanDirect).ToList();

                    //trier les isus sans liaison par Flux, communication et date de livraison
                    List<List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData>> listlotAscanDirect = new List<List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData>>();
                    List<List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData>> listLot = new List<List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData>>();
                    DescriptionListData firstElementFlux = new DescriptionListData(); ;
                    DescriptionListData isusElementFlux = new DescriptionListData();
                    List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData> listIsusToLot = new List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData>();
                    List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData> listIsusCount = new List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData>();
                    //creer Lot Isu a scan direct

                    if (isusSansLiasonAScanDirecte != null && isusSansLiasonAScanDirecte.Count > 0)
                    {
                        // Each pass takes the first remaining isu and pulls into its group every
                        // other item whose IdIsu differs. So items with distinct IdIsu all land in
                        // one group: A, B, C with ids 1, 2, 3 yield [B, C, A], and the list
                        // empties. Items sharing the first one's IdIsu are left for a later pass.
                        do
                        {
                            isusElementFlux = isusSansLiasonAScanDirecte[0];
                            foreach (DescriptionListData item in isusSansLiasonAScanDirecte.ToList())
                            {
                                if (isusElementFlux.IdIsu != item.IdIsu)
                                {
                                    listIsusCount.Add(item);
                                    isusSansLiasonAScanDirecte.Remove(item);
                                }
                            }
                            isusSansLiasonAScanDirecte.Remove(isusElementFlux);
                            listIsusCount.Add(isusElementFlux);
                            // ToList copies the group before Clear, so each stored group keeps its
                            // items while the buffer is reused.
                            listlotAscanDirect.Add(listIsusCount.ToList());
                            listIsusCount.Clear();
                        }
                        while (isusSansLiasonAScanDirecte.Count > 0);
                    }


                    //creer Lot Isu
                    if (isusSansLiason != null && isusSansLiason.Count > 0)
                    {
                        // Groups isus that match the first remaining one on IdFlux,
                        // HasCommunication and DateLivraisonPrevueRedaction. For example, A(flux
                        // 1, true, d1), B(flux 1, true, d1) and C(flux 2, true, d1) give [B, A] in
                        // the first pass and [C] in the second.
                        do
                        {
                            firstElementFlux = isusSansLiason[0];
                            foreach (DescriptionListData item in isusSansLiason.ToList())
                            {
                                if (firstElementFlux.IdFlux == item.IdFlux
                                    && firstElementFlux.HasCommunication == item.HasCommunication
                                    && firstElementFlux.DateLivraisonPrevueRedaction == item.DateLivraisonPrevueRedaction)
                                {
                                    // The first element is skipped here and added after the loop,
                                    // so it appears once, at the end of its group.
                                    if (firstElementFlux.IdIsu != item.IdIsu)
                                    {
                                        listIsusToLot.Add(item);
                                        isusSansLiason.Remove(item);
                                    }
                                }
                            }
                            // Removing the first element ensures every pass shrinks the list, so
                            // the do-while ends.
                            isusSansLiason.Remove(firstElementFlux);
                            listIsusToLot.Add(firstElementFlux);
                            listLot.Add(listIsusToLot.ToList());
                            listIsusToLot.Clear();
                        }
                        while (isusSansLiason.Count > 0);
                    }

                    //lot isu à scan direct
                    foreach (List<DescriptionListData> listIsus in listlotAscanDirect)
                    {
                        //on supprime de la liste les isus qui ont un lot
                        foreach (var item in listIsus)
                        {
                            if (item.IdLot.HasValue) { listIsus.Remove(item); }
                        }
                        if (listIsus != null && listIsus.Count > 0)
                        {
                            // A scan-direct lot takes IdFlux and DateLivraisonPrevueRedaction from
                            // the group's first isu, a fixed state argument of 17, the panier id
                            // and code "E".
                            var idLotCreated = lotSrv.Proxy.CreateLot(3, 2, listIsus.FirstOrDefault().IdFlux
                    , listIsus.FirstOrDefault().DateLivraisonPrevueRedaction, 17, m_Model.IdPanier, "E");

                            foreach (DescriptionListData item in listIsus)
                            {
                                // Each isu is linked to the new lot. The lot's gestion is then
                                // fetched and saved back with false, once per isu added.
                                lotSrv.Proxy.UpdateLotIsu(idLotCreated, item);

                                var lotGestion = lotSrv.Proxy.GetLotGestion(idLotCreated, false);
                                lotSrv.Proxy.UpdateLotGestion(lotGestion, false);

                            }

                        }

                    }

                    //lot isu à scan differe
                    foreach (List<DescriptionListData> listIsus in listLot)
                    {
                        //on supprime de la liste les isus qui ont un lot
                        foreach (var item in listIsus)
                        {
                            if (item.IdLot.HasValue) { listIsus.Remove(item); }
                        }
                        if (listIsus != null && listIsus.Count > 0)
                        {
                            // State argument for a deferred-scan lot: 27 when any isu has a
                            // communication, else 0. Grouping already matched HasCommunication, so
                            // all isus in a group agree; a group whose isus have communications
                            // gives 27.
                            Byte EtatLot = listIsus.Any(x => x.HasCommunication) ? (byte)27 : (byte)0;

                            // Same call as for scan-direct lots, but with EtatLot and code "G".
                            var idLotCreated = lotSrv.Proxy.CreateLot(3, 2, listIsus.FirstOrDefault().IdFlux
                    , listIsus.FirstOrDefault().DateLivraisonPrevueRedaction, EtatLot, m_Model.IdPanier, "G");

                            foreach (DescriptionListData item in listIsus)
                            {
                                lotSrv.Proxy.UpdateLotIsu(idLotCreated, item);

                                var lotGestion = lotSrv.Proxy.GetLotGestion(idLotCreated, false);
                                lotSrv.Proxy.UpdateLotGestion(lotGestion, false);

                            }

                        }

                    }
                }
            }
            // Reloads so the model, Data and m_IsusList reflect the lots just created.
            Reload();

            // Returned to the caller to say that the panier's gestion part changed.
            return new PanierChangedExtraInfo()
            {
                Change = PanierChangedExtraInfo.ChangeType.Gestion
            };
        }

        protected override void ClearImplementation()
        {

        }

        /// <summary>
        /// Reports no validation error for the whole object or for any column, so no input is
        /// flagged.
        /// </summary>
        public override string Error
        {
            get
            {
                return null;
            }
        }

        public override string this[string columnName]
        {
            get { return null; }
        }
    }
}
