/*
 * Backs a paged, checkable grid of lot ISU rows. The constructor fixes three flags (panier, flux,
 * scanneriste) that decide which grid columns appear, and Export and ModificationGroupee read the
 * same flags later. Load fetches each page from the lot service using the current Sort. Export and
 * grouped modification both work on an Enumerable built over this view model, then clear the check
 * marks. The nested ItemViewModel wraps one LotIsuListData row, with display sub-view-models for
 * the grid and flat string properties that the export dialog reads by property name.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Blob;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.GridColumns;
using System.Collections.Generic;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// Virtual list over IsuQuery results whose rows are ItemViewModel instances built from
    /// LotIsuListData and sorted by IsuOrderBy keys.
    /// </summary>
    public class IsuListViewModel : CommonVirtualListViewModel<IsuQuery, IsuListViewModel.ItemViewModel, LotIsuListData, IsuOrderBy>
    {

        /// <summary>
        /// The three flags are stored once and never change, so the grid columns chosen here and
        /// the export and grouped-edit options chosen later always agree. ItemViewModel.Create is
        /// handed to the base class with its other two arguments.
        /// </summary>
        public IsuListViewModel(bool forPanier, bool withFlux, bool forScanneriste, SortParam<IsuOrderBy>[] sort = null)
            : base(ItemViewModel.Create, false, 100)
        {
            m_WithFlux = withFlux;
            m_ForPanier = forPanier;
            m_ForScanneriste = forScanneriste;

            // A null sort falls back to the shared default of parution dates, newest first.
            Sort = sort == null ? m_DefaultSort : sort;

            // The check column is added before any data column, so it is the leftmost column that
            // FrozenColumnCount counts below.
            AddCheckColumn();

            // The panier layout always shows Flux, QuandLivraisonPrevu, IsScanDirect and NoLot.
            // The other layout shows Flux only when withFlux is set, omits the delivery and
            // scan-direct columns, and shows IdIsu instead of NoLot.
            if (forPanier)
            {
                m_ColumnDefinitions.AddRange(
                    LotIsuColumn.EanNatif,
                    LotIsuColumn.Disponibilite,
                    LotIsuColumn.Date,
                    LotIsuColumn.Prix,
                    LotIsuColumn.Distributeur,
                    LotIsuColumn.Flux,
                    LotIsuColumn.QuandLivraisonPrevu,
                    m_ForScanneriste ? LotIsuColumn.Titre : LotIsuColumn.TitreLink,
                    LotIsuColumn.Auteur,
                    LotIsuColumn.HasTDM,
                    LotIsuColumn.HasCouverture,
                    LotIsuColumn.HasCommunication,
                    LotIsuColumn.IsScanDirect,
                    LotIsuColumn.Marque,
                    LotIsuColumn.EANs,
                    LotIsuColumn.Image,
                    LotIsuColumn.Argumentaire,
                    LotIsuColumn.TDM,
                    LotIsuColumn.Format,
                    LotIsuColumn.RaisonInaccessibilité,
                    LotIsuColumn.UtilisateurCreation,
                    LotIsuColumn.UtilisateurSuiviPar,
                    LotIsuColumn.NoLot,
                    LotIsuColumn.Serie,
                    LotIsuColumn.NoCalipse,
                    LotIsuColumn.ISSN);
            }
            else
            {
                m_ColumnDefinitions.AddRange(
                    LotIsuColumn.EanNatif,
                    LotIsuColumn.Disponibilite,
                    LotIsuColumn.Date,
                    LotIsuColumn.Prix,
                    LotIsuColumn.Distributeur
                    );
                // Flux is inserted between Distributeur and the title, so its position matches the
                // panier layout.
                if(withFlux)
                {
                    m_ColumnDefinitions.Add(LotIsuColumn.Flux);
                }
                // Scanneriste users get the plain Titre column rather than the link variant.
                m_ColumnDefinitions.AddRange(
                    m_ForScanneriste ? LotIsuColumn.Titre : LotIsuColumn.TitreLink,
                    LotIsuColumn.Auteur,
                    LotIsuColumn.HasTDM,
                    LotIsuColumn.HasCouverture,
                    LotIsuColumn.HasCommunication,
                    LotIsuColumn.Marque,
                    LotIsuColumn.EANs,
                    LotIsuColumn.Image,
                    LotIsuColumn.Argumentaire,
                    LotIsuColumn.TDM,
                    LotIsuColumn.Format,
                    LotIsuColumn.RaisonInaccessibilité,
                    LotIsuColumn.UtilisateurCreation,
                    LotIsuColumn.UtilisateurSuiviPar,
                    LotIsuColumn.IdIsu,
                    LotIsuColumn.Serie,
                    LotIsuColumn.NoCalipse,
                    LotIsuColumn.ISSN
                    );
            }

            // Freezes the check column plus one more when IsSingleChecked has a value: null gives
            // 1 frozen column, true or false gives 2.
            m_ColumnDefinitions.FrozenColumnCount = 1 + (IsSingleChecked.HasValue ? 1 : 0);
        }

        /// <summary>
        /// Shared by every instance created without an explicit sort; a single entry sorts on
        /// DatesParution descending.
        /// </summary>
        static readonly SortParam<IsuOrderBy>[] m_DefaultSort = new[] { new SortParam<IsuOrderBy>() { Sort = IsuOrderBy.DatesParution, Descending = true } };

        /// <summary>
        /// Opens a fresh service client for each page and disposes it through using. Any exception
        /// is shown in a dialog and null is returned, so the base class receives null rather than
        /// an exception for a failed page.
        /// </summary>
        protected override ResultList<LotIsuListData> Load(IsuQuery query, int startIndex, int count)
        {
            try
            {
                using (var client = ClientLayer.Services.ServiceFactory.CreateService<ServiceContracts.ILotService>())
                {
                    // Passes the instance Sort, not anything held by the query, together with the
                    // page window; rows come back ventilated by count.
                    return client.Proxy.SearchAndVentilateIsu(query, Sort, startIndex, count, VentilateOrderBy.Count).ResultList;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }

            return null;
        }

        #region Export

        /// <summary>
        /// Export is offered whenever the list holds at least one row.
        /// </summary>
        protected override bool CanExport()
        {
            return List.Count > 0;
        }

        /// <summary>
        /// Column order differs only in the first three entries. Scanneriste users get ISU first
        /// with those three preselected, and the rest follows in the same order for everyone.
        /// </summary>
        protected override void Export()
        {
            var columns = new List<ExportColumn>();
            if (!m_ForScanneriste)
            {
                columns.Add(new ExportColumn("Ean Natif", typeof(ItemViewModel), nameof(ItemViewModel.EanNatifExport)));
                columns.Add(new ExportColumn("No Lot", typeof(ItemViewModel), nameof(ItemViewModel.NoLot)));
                columns.Add(new ExportColumn("ISU", typeof(ItemViewModel), nameof(ItemViewModel.IdIsuExport)));
            }
            else
            {
                // Inside this branch m_ForScanneriste is true, so these three columns start
                // selected.
                columns.Add(new ExportColumn("ISU", typeof(ItemViewModel), nameof(ItemViewModel.IdIsuExport)) { IsSelected = m_ForScanneriste });
                columns.Add(new ExportColumn("Ean Natif", typeof(ItemViewModel), nameof(ItemViewModel.EanNatifExport)) { IsSelected = m_ForScanneriste });
                columns.Add(new ExportColumn("No Lot", typeof(ItemViewModel), nameof(ItemViewModel.NoLot)) { IsSelected = m_ForScanneriste });
            }
            columns.Add(new ExportColumn("EAN en base", typeof(ItemViewModel), nameof(ItemViewModel.EANsExport)));
            columns.Add(new ExportColumn("Image", typeof(ItemViewModel), nameof(ItemViewModel.ImageExport)));
            columns.Add(new ExportColumn("Disponibilité", typeof(ItemViewModel), nameof(ItemViewModel.DisponibiliteExport)));
            columns.Add(new ExportColumn("Date", typeof(ItemViewModel), nameof(ItemViewModel.DateExport)));
            columns.Add(new ExportColumn("Argumentaire", typeof(ItemViewModel), nameof(ItemViewModel.ArgumentaireExport)));
            columns.Add(new ExportColumn("TDM", typeof(ItemViewModel), nameof(ItemViewModel.TDMExport)));
            columns.Add(new ExportColumn("Titre", typeof(ItemViewModel), nameof(ItemViewModel.TitreExport)));
            columns.Add(new ExportColumn("Auteur", typeof(ItemViewModel), nameof(ItemViewModel.AuteurExport)));
            columns.Add(new ExportColumn("Prix", typeof(ItemViewModel), nameof(ItemViewModel.PrixExport)));
            columns.Add(new ExportColumn("TDM", typeof(ItemViewModel), nameof(ItemViewModel.HasTDMExport)));
            columns.Add(new ExportColumn("Couverture", typeof(ItemViewModel), nameof(ItemViewModel.HasCouvertureExport)));
            columns.Add(new ExportColumn("Communication", typeof(ItemViewModel), nameof(ItemViewModel.HasCommunicationExport)));
            columns.Add(new ExportColumn("IsScanDirect", typeof(ItemViewModel), nameof(ItemViewModel.IsScanDirectExport)));
            columns.Add(new ExportColumn("QuandLivraisonPrevu", typeof(ItemViewModel), nameof(ItemViewModel.QuandLivraisonPrevuExport)));
            columns.Add(new ExportColumn("Marque", typeof(ItemViewModel), nameof(ItemViewModel.MarqueExport)));
            columns.Add(new ExportColumn("Utilisateur Creation", typeof(ItemViewModel), nameof(ItemViewModel.UtilisateurCreationExport)));
            columns.Add(new ExportColumn("Utilisateur Suivi Par", typeof(ItemViewModel), nameof(ItemViewModel.UtilisateurSuiviParExport)));
            // Same rule that shows the Flux grid column: panier mode, or flux mode outside the
            // panier.
            if (m_ForPanier || m_WithFlux)
            {
                columns.Add(new ExportColumn("Flux", typeof(ItemViewModel), nameof(ItemViewModel.FluxExport)));
            }
            columns.Add(new ExportColumn("Distributeur", typeof(ItemViewModel), nameof(ItemViewModel.DistributeursExport)));
            columns.Add(new ExportColumn("Série", typeof(ItemViewModel), nameof(ItemViewModel.SeriesExport)));
            columns.Add(new ExportColumn("ISSN", typeof(ItemViewModel), nameof(ItemViewModel.ISSNExport)));
            columns.Add(new ExportColumn("No Calipse", typeof(ItemViewModel), nameof(ItemViewModel.NoCalipse)));

            // One Enumerable supplies both the rows and the count the dialog needs.
            var enumerable = new Enumerable(this);
            var exportDialog = new ExportDialogViewModel("IsuLotList", columns, enumerable, enumerable.Count);
            // Scanneriste exports are written without a header row.
            if (m_ForScanneriste)
            {
                exportDialog.GenerateHeader = false;
            }
            exportDialog.ExecuteDialog("ExportDialog", "ExportDialogView", "Export");
            // Checks are cleared after the dialog closes, whatever its outcome, because the
            // ExecuteDialog result is not inspected.
            SetIsChecked(false);
        }

        #endregion

        #region Modif groupée

        /// <summary>
        /// Grouped modification needs rows and is never offered in scanneriste mode.
        /// </summary>
        protected override bool CanModificationGroupee()
        {
            return List.Count > 0 && !m_ForScanneriste;
        }

        protected override void ModificationGroupee()
        {
            var list = new Enumerable(this);
            // Post-change editing needs all three of: outside the panier, flux mode, and the
            // Lot.PostChangement role. Bouclage is also on whenever post-change is on. For
            // example, panier with flux gives bouclage true and post-change false; no panier,
            // flux, but no role gives both false.
            var postChangementEnabled = !m_ForPanier && m_WithFlux && CustomPrincipal.ClientIsInRole("Lot.PostChangement");
            var bouclageEnabled = (m_ForPanier && m_WithFlux) || (!m_ForPanier && m_WithFlux && CustomPrincipal.ClientIsInRole("Lot.PostChangement"));
            // Only a true result from the dialog refreshes the list and clears checks; a false
            // result leaves both untouched. The two numbers are passed through as the dialog's
            // size.
            if (ModificationGroupeeDialogViewModel.Run<ItemViewModel, LotIsuListData>(list, list.Count, new ModificationGroupeeViewModel(postChangementEnabled, bouclageEnabled), 540, 690))
            {
                RefreshList();
                SetIsChecked(false);
            }
        }

        #endregion

        /// <summary>
        /// Set once in the constructor; read by the column setup, Export and ModificationGroupee.
        /// </summary>
        private readonly bool m_WithFlux;
        private readonly bool m_ForPanier;
        private readonly bool m_ForScanneriste;

        /// <summary>
        /// One grid row: exposes the row data through Content, plus derived display and export
        /// values.
        /// </summary>
        public class ItemViewModel : CommonLineViewModel<LotIsuListData>
        {
            /// <summary>
            /// Name passed to GetNamedWindow when the full-size cover is opened.
            /// </summary>
            const string s_ElementsDeCouvertureWindowName = "isuListImageWindow";
            /// <summary>
            /// Only the first entry of ImageCouvertureList becomes the thumbnail. With a null or
            /// empty list, Imagette stays null, HasImagette stays false and
            /// ShowInExtraWindowCommand stays null.
            /// </summary>
            public ItemViewModel(int index, ICommand openLinkCommand, LotIsuListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {
                if (data.ImageCouvertureList != null && data.ImageCouvertureList.Count > 0)
                {
                    var imageBlobModel = new ImageBlobModel(data.ImageCouvertureList[0], ImageBlobLoader.DefaultImagetteBlobLoader);
                    // The final false versus true in ShowInExtraWindow is the only difference
                    // between this thumbnail view model and the enlarged one.
                    Imagette = new PaginatingImageBlobViewModel(imageBlobModel, 755.9055118110236, 755.9055118110236, false);
                    HasImagette = true;
                    ShowInExtraWindowCommand = new DelegateCommand(ShowInExtraWindow);
                }
                DisponibiliteVM = new DisponibiliteViewModel(data.IdDisponibilite);
                FluxVM = new FluxViewModel(data.IdFlux);
                FormatFichierVM = new FormatFichierViewModel(data.IdFormatFichier);
            }

            /// <summary>
            /// Reachable only through ShowInExtraWindowCommand, which exists only when Imagette was
            /// built, so Imagette is non-null here.
            /// </summary>
            private void ShowInExtraWindow()
            {
                var window = UIVisualizerService.GetNamedWindow(s_ElementsDeCouvertureWindowName, "WindowView", null, null, true);
                // When the row has no linked record, NoCalipse is empty and the title starts with
                // ": " followed by the EAN.
                window.Title = NoCalipse + ": " +  Content.EanNatif;
                // Rebuilds the model from the thumbnail's image id and supplier, using the default
                // full-image loader instead of the imagette loader.
                var imageBlobModel = new ImageBlobModel(Imagette.ImageBlobModel.IdImage, Imagette.ImageBlobModel.Fournisseur, ImageBlobLoader.DefaultImageBlobLoader);
                window.Content = new PaginatingImageBlobViewModel(imageBlobModel, 755.9055118110236, 755.9055118110236, true);
            }

            /// <summary>
            /// Always null, so rows carry no detail content.
            /// </summary>
            static object GetRowDetails(LotIsuListData data)
            {
                return null;
            }

            /// <summary>
            /// Matches the factory shape given to the base constructor: index, link command, data.
            /// </summary>
            public static ItemViewModel Create(int index, ICommand openLinkCommand, LotIsuListData data)
            {
                return new ItemViewModel(index, openLinkCommand, data);
            }

            public bool HasImagette { get; private set; }
            public PaginatingImageBlobViewModel Imagette { get; private set; }
            public DisponibiliteViewModel DisponibiliteVM { get; private set; }
            public FormatFichierViewModel FormatFichierVM { get; private set; }
            public FluxViewModel FluxVM { get; private set; }

            public ICommand ShowInExtraWindowCommand { get; private set; }

            public string Titre
            {
                // A deleted record or link shows a fixed placeholder instead of its stored title.
                get { return Content.FicheOuLienSupprime ? "[Enregistrement supprimé]" : Content.Titre; }
            }

            /// <summary>
            /// Returns null for deleted records, so the row's link has nothing to open.
            /// </summary>
            public override EntiteReference EntiteReference
            {
                get
                {
                    if (Content.FicheOuLienSupprime)
                        return null;
                    else
                        return Content.EntiteReference;
                }
            }

            public string IsScanDirectExport
            {
                // Boolean export columns use the strings "oui" and "non".
                get { return Content.IsScanDirect ? "oui" : "non"; }
            }

            public string QuandLivraisonPrevuExport
            {
                get { return Content.QuandLivraisonPrevu; }
            }

            public string EanNatifExport
            {
                get { return Content.EanNatif; }
            }

            public string IdIsuExport
            {
                // Always non-empty, unlike NoLot, which is empty when IdLot is null.
                get { return Content.IdIsu.ToString(); }
            }

            public string EANsExport
            {
                get { return Content.EANs; }
            }

            public string ImageExport
            {
                // Mirrors the constructor test: "oui" exactly when at least one cover image
                // exists.
                get { return Content.ImageCouvertureList != null && Content.ImageCouvertureList.Count > 0 ? "oui" : "non"; }
            }

            public string DisponibiliteExport
            {
                // A null disponibilité id exports as an empty string; otherwise the label comes
                // from the instance-wide lookup.
                get { return Content.IdDisponibilite == null ? "" : ClientLayer.InstanceData.Instance.Enregistrement.GetDisponibilite(Content.IdDisponibilite).Libelle; }
            }

            public string DateExport
            {
                get { return Content.DatesParution; }
            }

            public string ArgumentaireExport
            {
                get { return Content.HasArgumentaire ? "oui" : "non"; }
            }

            public string TDMExport
            {
                get { return Content.HasTDM ? "oui" : "non"; }
            }

            public string TitreExport
            {
                get { return Titre; }
            }

            public string AuteurExport
            {
                get { return Content.Auteurs; }
            }

            public string PrixExport
            {
                get { return Content.Prix; }
            }

            public string HasTDMExport
            {
                get { return Content.HasTDM ? "oui" : "non"; }
            }

            public string HasCouvertureExport
            {
                get { return Content.HasCouverture ? "oui" : "non"; }
            }

            public string HasCommunicationExport
            {
                get { return Content.HasCommunication ? "oui" : "non"; }
            }

            public string MarqueExport
            {
                get { return Content.Marques; }
            }

            public string UtilisateurCreationExport
            {
                // The creator id is passed straight to the lookup with no null check, unlike
                // UtilisateurSuiviParExport.
                get { return ClientLayer.InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(Content.IdUtilisateurCreation); }
            }

            public string UtilisateurSuiviParExport
            {
                get { return Content.IdUtilisateurSuiviPar == null ? "" : ClientLayer.InstanceData.Instance.Systeme.UtilisateurData.GetLibelle((int)Content.IdUtilisateurSuiviPar); }
            }

            public string FluxExport
            {
                // Exports the value GetFluxColor returns for the flux id.
                get { return ClientLayer.InstanceData.Instance.Lot.GetFluxColor(Content.IdFlux); }
            }

            public string DistributeursExport
            {
                get { return Content.Distributeurs; }
            }

            public string SeriesExport
            {
                get { return Content.Series; }
            }

            public string ISSNExport
            {
                get { return Content.ISSN; }
            }

            public string NoCalipse
            {
                // Empty when the row has no linked record; otherwise formatted from the linked
                // record id.
                get { return Content.IdEnregistrementLie.HasValue ? Constants.Enregistrement.Enregistrement.NoCalipse(Content.IdEnregistrementLie.Value, false) : ""; }
            }

            public string NoLot
            {
                get { return Content.IdLot == null ? "" : Content.IdLot.Value.ToString(); }
            }

            /// <summary>
            /// Cache for the formatted reason; null means not yet computed.
            /// </summary>
            private string m_RaisonInaccessibilitéAsString;

            public string RaisonInaccessibilitéAsString
            {
                get 
                {
                    // Formatted on first read and reused afterwards. If the formatter returns
                    // null, it runs again on the next read.
                    if(m_RaisonInaccessibilitéAsString == null)
                    {
                        m_RaisonInaccessibilitéAsString = EnregistrementLineViewModel.CreateRaisonInaccesibilitéAsString(Content.RaisonInaccessibilité);
                    }
                    return m_RaisonInaccessibilitéAsString; 
                } 
            }
        }
    }
}
