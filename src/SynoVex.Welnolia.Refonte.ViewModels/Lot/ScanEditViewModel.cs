/*
 * Shows one lot as a sheet with six parts: synthesis, scan, lot content, basket content, lot
 * management and basket management. The constructor rejects any entity that is not a lot. Init
 * then loads the lot from the lot service, builds the header, the six commands and the part
 * entries, and sets the title and tooltip. Only after that is the synthesis part activated. Each
 * Activate method replaces MainContent with a new view model built from Data and marks its part as
 * selected. All of them except ActivateScan then call the header-refresh callback, and only
 * ActivateSynthese reloads Data first.
 */
using System;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class ScanEditViewModel : FicheEntiteViewModel
    {
        private ICommand m_ActivateSyntheseCommand;
        private ICommand m_ActivateScanCommand;
        private ICommand m_ActivateGestionCommand;
        private ICommand m_ActivateContenuLotCommand;
        private ICommand m_ActivateContenuPanierCommand;
        private ICommand m_ActivateGestionPanierCommand;

        /// <summary>
        /// Supplied by the owner. It is called after most part switches and handed to the scan
        /// view.
        /// </summary>
        private Action m_ScanHeaderRefresh;

        public LotData Data { get; private set; }

        /// <summary>
        /// Lot content is sorted by scan date, oldest first.
        /// </summary>
        private static readonly Search.SortParam<IsuOrderBy>[] m_SortByDateScan = new[] { new Search.SortParam<IsuOrderBy> { Sort = IsuOrderBy.DateScan, Descending = false } };
      
        public ScanEditViewModel(EntiteReference entiteReference, Action scanHeaderRefresh)
            : base(entiteReference)
        {
            // Only lot entities are accepted. Any other type throws ArgumentException before any
            // service call.
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdLot)
                throw new ArgumentException("Invalid TypeEntite " + entiteReference.IdTypeEntite + " for LotEditViewModel");
            m_ScanHeaderRefresh = scanHeaderRefresh;
            // Init must run before ActivateSynthese, because it creates Data and the commands
            // passed to SetSelectedIndexTo.
            Init();
            ActivateSynthese();
        }
        private void Init()
        {
            // Data must be loaded first, because the header, title and tooltip all read it.
            Reload();
            Header = new LotHeaderViewModel(Data);
            m_ActivateSyntheseCommand = new DelegateCommand(ActivateSynthese);
            m_ActivateScanCommand = new DelegateCommand(ActivateScan);
            m_ActivateGestionCommand = new DelegateCommand(ActivateGestion);
            m_ActivateContenuLotCommand = new DelegateCommand(ActivateContenuLot);
            m_ActivateContenuPanierCommand = new DelegateCommand(ActivateContenuPanier);
            m_ActivateGestionPanierCommand = new DelegateCommand(ActivateGestionPanier);

            // Parts are built after the commands exist, because each part holds one of them.
            ConstructFicheParts();
            UpdateTitleAndTooltip();
        }
        private void Reload()
        {
            // The service holder is disposed after the single call.
            using (var service = ServiceFactory.CreateService<ILotService>())
            {
                // Passes true with the lot Id, and each call replaces Data with the service's
                // result.
                Data = service.Proxy.GetLotData(EntiteReference.Id, true);
            }
        }
        private void ConstructFicheParts()
        {
            // Cleared first, so a repeated call does not duplicate the parts.
            FicheParts.Clear();
            // The parts appear in the order synthesis, scan, lot content, basket content, lot
            // management, basket management. This differs from the order in which the commands are
            // created.
            FicheParts.Add(new FichePartViewModel(m_ActivateSyntheseCommand)
            {
                Apercu = "Synthèse"
            });
            FicheParts.Add(new FichePartViewModel(m_ActivateScanCommand)
            {
                Apercu = "Scan"
            });
            FicheParts.Add(new FichePartViewModel(m_ActivateContenuLotCommand)
            {
                Apercu = "Contenu Lot"
            });
            FicheParts.Add(new FichePartViewModel(m_ActivateContenuPanierCommand)
            {
                Apercu = "Contenu Panier"
            });
            FicheParts.Add(new FichePartViewModel(m_ActivateGestionCommand)
            {
                Apercu = "Gestion lot"
            });
            FicheParts.Add(new FichePartViewModel(m_ActivateGestionPanierCommand)
            {
                Apercu = "Gestion panier"
            });

        }
        private void UpdateTitleAndTooltip()
        {
            // The title is set once, from Data as loaded by Init.
            Title = string.Format("Lot {0}", Data.NoCalipse());
            ToolTip = Data.Libelle(ClientLayer.InstanceData.Instance.Systeme);
        }
        private void ActivateSynthese()
        {
            // Refetches the lot so the synthesis is built from current data. Header, Title and
            // ToolTip keep the values set in Init.
            Reload();
            MainContent = new LotSyntheseViewModel(Data, true);
            SetSelectedIndexTo(m_ActivateSyntheseCommand);
            m_ScanHeaderRefresh();
        }
        private void ActivateScan()
        {
            // The scan view receives the refresh callback instead of having it called here.
            MainContent = new LotScanViewModel(Data, m_ScanHeaderRefresh);
            SetSelectedIndexTo(m_ActivateScanCommand);
        }
        private void ActivateContenuLot()
        {
            var query = new IsuQuery() { IdLot = Data.IdLot };
            // The third argument is true only for lots whose type is IdLotPanier, and the list is
            // sorted by scan date.
            MainContent = new IsuListWithVentilator(query, false, Data.Type.Id == Constants.Lot.Type.IdLotPanier, true,m_SortByDateScan);
            SetSelectedIndexTo(m_ActivateContenuLotCommand);
            m_ScanHeaderRefresh();
        }

        private void ActivateContenuPanier()
        {
            // Filters on the lot's basket Id with ForScanneriste set, and passes no explicit sort.
            var query = new IsuQuery() { IdPanier = Data.IdPanier, ForScanneriste = true };
            MainContent = new IsuListWithVentilator(query, false, true, true, null);
            SetSelectedIndexTo(m_ActivateContenuPanierCommand);
            m_ScanHeaderRefresh();
        }
        private void ActivateGestion()
        {
            // Uses Data as last loaded, which is not refetched here.
            MainContent = new LotGestionViewModel(Data, true);
            SetSelectedIndexTo(m_ActivateGestionCommand);
            m_ScanHeaderRefresh();
        }
        private void ActivateGestionPanier()
        {
            MainContent = new PanierGestionViewModel(Data, true);
            SetSelectedIndexTo(m_ActivateGestionPanierCommand);
            m_ScanHeaderRefresh();
        }

        /// <summary>
        /// The body is empty, so fiche-change events from MainContent cause no action here.
        /// </summary>
        protected override void MainContent_FicheChanged(object sender, EventArgs extraInfo)
        {
        }
    }
}
