/*
 * Shows and edits the description rows of one basket and builds "red" lots from them. The
 * constructor stores the basket data and calls Reload, which fetches the rows through
 * ILotDomainService and wraps them in a DescriptionListViewModel that gets this object as its
 * owner. Save and Delete write single rows through the same service. Each then updates the model's
 * Closed flag and raises FicheChanged with a PanierChangedExtraInfo. CreerLotLivreRouge groups
 * today's unassigned rows into up to two new lots, then reloads. The PanierDataExt helpers build
 * the basket's display number and label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class PanierDescriptionViewModel : SynoVex.Utility.ViewModels.ViewModelBase, INotifyFicheChanged, IDescriptionViewModel, IBoundLotDescription
    {
        #region Class Definition

        /// <summary>
        /// Always reports true; assignments are ignored.
        /// </summary>
        public bool ShowFluxColumn { get { return true; } set { } }
        /// <summary>
        /// Forwards to the current list view model, reading false when no list has been loaded yet.
        /// </summary>
        public bool ScrollToSelected { get { return (Isus == null) ? false : Isus.ScrollToSelected; } set { if (Isus != null) Isus.ScrollToSelected = value; } }

        public PanierDescription m_Model;
        public PanierData m_Data;

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = (a, b) => { };

        public ICommand RechercherEANCommand { get; private set; }
        public ICommand CreerLotLivreRougeCommand { get; private set; }

        public PanierData PanierData { get { return m_Data; } }

        public PanierDescriptionViewModel(PanierData data)
        {
            // Both commands can always execute; neither is ever disabled.
            RechercherEANCommand = new DelegateCommand(RechercherEAN, () => { return true; });
            CreerLotLivreRougeCommand = new DelegateCommand(CreerLotLivreRouge, () => true);
            
            // Must be assigned before Reload, which reads m_Data.IdPanier.
            m_Data = data;
      
            Reload();      
        }

        DescriptionListViewModel m_Isus;
        public DescriptionListViewModel Isus
        {
            get { return m_Isus; }
            set
            {
                if (value != m_Isus)
                {
                    m_Isus = value;
                    OnPropertyChanged("Isus");
                }
            }
        }

        public string TotalCountString
        {
            // Shows one less than the row count; with 18 rows in the list the text reads "Nombre
            // d'éléments : 17".
            get { return string.Format("Nombre d'éléments : {0}", Isus.List.Count - 1);}
        }

        string m_EANRecherche;
        public string EANRecherche
        {
            get
            {
                return m_EANRecherche;
            }
            set
            {
                if (m_EANRecherche != value)
                {
                    m_EANRecherche = value;
                    OnPropertyChanged("EANRecherche");
                }
            }
        }

        private void RechercherEAN()
        {
            var ean = m_EANRecherche;

            // Dashes and surrounding spaces are stripped, so " 978-2-07 " is compared as "978207".
            // A null or empty search is compared unchanged.
            if (!string.IsNullOrEmpty(ean))
                ean = ean.Trim().Replace("-", "");

            // The loop does not stop at the first hit, so when several rows share the EAN the last
            // one ends up selected.
            for (var i = 0; i < Isus.List.Count; i++)
            {
                if (Isus.List[i].EanNatif == ean)
                {
                    Isus.ScrollToSelected = true;
                    Isus.SelectedIndex = i;
                }
            }
        }


        private void CreerLotLivreRouge()
        {
            // Does nothing without a loaded model or when it has no rows.
            if (m_Model != null && m_Model.Isus.Count > 0)
            {
                
                var refreshLot = false;
                using (var loader = ServiceFactory.CreateService<ILotDomainService>())
                {
                    // Picks rows planned for delivery today that have no communication, have an
                    // EAN, are not direct scans and are not yet in a lot. ToList fixes the
                    // selection before any service call changes the rows.
                    var list = m_Model.Isus.Where(
                        x => x.DateLivraisonPrevueRedaction.Date == DateTime.Now.Date 
                        && !x.HasCommunication
                        && !string.IsNullOrEmpty(x.EanNatif) 
                        && !x.IsScanDirect
                        && !x.IdLot.HasValue).ToList();

                    if (list != null && list.Count > 0)
                    {
                        // The two batches differ only in the fifth argument, IdLotLivre here and
                        // IdLotLivreCommunication for the batch of entries with a communication.
                        var id = loader.Proxy.CreateLot(Constants.Lot.Categorie.IdArticlePanier, Constants.Lot.Etat.IdNomme, 
                            Constants.Lot.Flux.IdRouge, DateTime.Now.Date, Constants.Lot.Type.IdLotLivre, m_Model.IdPanier, 
                            "G");
                        // Each row is attached to the new lot, and the lot's management record is
                        // then fetched and written back. This is two extra service calls per row.
                        foreach (var item in list)
                        {
                            loader.Proxy.UpdateLotIsu(id, item);
                            var lotGestionV1 = loader.Proxy.GetLotGestion(id, false);
                            loader.Proxy.UpdateLotGestion(lotGestionV1, false);
                        }
                        refreshLot = true;
                    }

                    // Picks today's rows that have a communication and an EAN and have no lot,
                    // with no test on IsScanDirect. Rows taken by the first batch are still in the
                    // unchanged model, but they were already filtered out by HasCommunication.
                    var list2 = m_Model.Isus.Where(
                        x => x.DateLivraisonPrevueRedaction.Date == DateTime.Now.Date
                        && x.HasCommunication
                        && !string.IsNullOrEmpty(x.EanNatif)
                        && !x.IdLot.HasValue).ToList();

                    if (list2 != null && list2.Count > 0)
                    {
                        var id = loader.Proxy.CreateLot(Constants.Lot.Categorie.IdArticlePanier, Constants.Lot.Etat.IdNomme,
                            Constants.Lot.Flux.IdRouge, DateTime.Now.Date, Constants.Lot.Type.IdLotLivreCommunication, m_Model.IdPanier,
                            "G");
                        foreach (var item in list2)
                        {
                            loader.Proxy.UpdateLotIsu(id, item);
                            var lotGestionV1 = loader.Proxy.GetLotGestion(id, false);
                            loader.Proxy.UpdateLotGestion(lotGestionV1, false);
                        }
                        refreshLot = true;
                    }
                }
                // The rows are reloaded only when at least one lot was created, so that new lot
                // ids appear in the list.
                if (refreshLot)
                {
                    Reload();
                }
            }
        }

        protected void SignalFicheChanged(EventArgs eventArgs)
        {
            FicheChanged(this, eventArgs);
        }

        private void SignalFicheChanged()
        {
            // Closed comes from the model, which Save and Delete have just updated. HasDescription
            // is true when the list holds at least one row.
            SignalFicheChanged(new PanierChangedExtraInfo { Change = PanierChangedExtraInfo.ChangeType.Description, Closed = m_Model.Closed,
                HasDescription = m_Isus.List.Count > 0});
            // The count text depends on the list, so bindings are told to read it again after each
            // change.
            OnPropertyChanged("TotalCountString");
        }

        #endregion
        #region ITableIsus implementation


        public void Save(DescriptionListViewModel.ItemViewModel panierIsu)
        {
            using (var loader = ServiceFactory.CreateService<ILotDomainService>())
            {
                // A null id from the service is taken to mean the basket no longer accepts
                // changes, and it is flagged as closed. Otherwise the returned id is stored on the
                // row, so later deletes can find it.
                var idIsu = loader.Proxy.UpdatePanierIsu(m_Model.IdPanier, panierIsu.Model); // met à jour la fiche à jour
                if (!idIsu.HasValue)
                    m_Model.Closed = true;
                else
                    panierIsu.IdIsu = idIsu;
            }
            SignalFicheChanged();
        }
        public void Delete(DescriptionListData isu)
        {
            // A row with no IdIsu was never saved, so there is nothing to delete on the server and
            // no event is raised.
            if (!isu.IdIsu.HasValue)
                return;

            using (var loader = ServiceFactory.CreateService<ILotDomainService>())
            {
                // The basket is flagged closed when the service reports that the delete failed.
                m_Model.Closed = !loader.Proxy.DeletePanierIsu(m_Model.IdPanier, isu.IdIsu.Value);
            }
            SignalFicheChanged();
        }
        public Welnolia.Refonte.DataContracts.Data.Lot.LotEANData Search(string ean)
        {
            using (var loader = ServiceFactory.CreateService<ILotService>())
            {
                // The lookup is limited to the current basket through its IdPanier.
                return loader.Proxy.SearchEANPanier(ean, m_Model.IdPanier);
            }
        }
        
        #endregion

        void Reload()
        {
            using (var loader = ServiceFactory.CreateService<ILotDomainService>())
            {
                // The whole row list is fetched again, replacing any earlier model.
                m_Model = loader.Proxy.GetPanierIsuList(m_Data.IdPanier); // requete des isus
            }
            // A new list view model is always a different instance, so setting Isus always raises
            // PropertyChanged and the view rebinds.
            Isus = new DescriptionListViewModel(this, m_Model.Isus, 18);
        }
    }

    public static class PanierDataExt
    {
        public static string Libelle(this PanierData data, SystemeTableData systemeTableData )
        {
            // Builds "Panier <number> - Création : <date> (<user code>)". The creating user's code
            // is looked up by IdUtilisateur in the system table data.
            return string.Format("Panier {0} - Création : {1} ({2})", data.NoCalipse(), data.Creation.Quand.ToDisplayDate(),
                systemeTableData.UtilisateurData[data.Creation.IdUtilisateur].Code);
        }

        public static string NoCalipse(this PanierData data)
        {
            return SynoVex.Welnolia.Refonte.Constants.Lot.Panier.NoCalipse(data.IdPanier);
        }
    }
}
