/*
 * Backs a checkable, virtual grid of automatic-feed records. Load fetches each page of
 * FluxAutoEnregistrementListData from IFluxAutoGestionService, and the base class wraps each
 * record in a nested ItemViewModel through ItemViewModel.Create. Three flags set at construction
 * (panier, with flux, scanneriste) decide the grid columns, the export columns and the rights for
 * bulk editing. Export and bulk editing both hand an Enumerable built over this view model to a
 * dialog, then clear the check marks. Export columns read ItemViewModel's "...Export" string
 * properties by their names, so renaming one of those properties silently breaks its export
 * column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.ViewModels.Blob;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Lot;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    /// <summary>
    /// The base receives ItemViewModel.Create as its row factory, so every row in the list is the
    /// nested ItemViewModel.
    /// </summary>
    public class FluxAutoEnregistrementListViewModel : CommonVirtualListViewModel<FluxAutoEnregistrementQuery, FluxAutoEnregistrementListViewModel.ItemViewModel, FluxAutoEnregistrementListData, FluxAutoEnregistrementOrderBy>
    {
        /// <summary>
        /// The fallback sort: IdIsu, newest first. It is used when the constructor gets no sort.
        /// </summary>
        private static readonly SortParam<FluxAutoEnregistrementOrderBy>[] m_DefaultSort = new[] {
            new SortParam<FluxAutoEnregistrementOrderBy>()
            {
                Sort = FluxAutoEnregistrementOrderBy.IdIsu, Descending = true
            }
        };
        /// <summary>
        /// These flags are set once by the constructor and never change. Export and
        /// ModificationGroupee read them again, so their column and rights choices always match the
        /// grid built here.
        /// </summary>
        private bool m_ForPanier;
        private bool m_WithFlux;
        private bool m_ForScanneriste;

        /// <summary>
        /// Builds the column layout once. The grid columns are not rebuilt later, so each
        /// combination of flags needs its own instance.
        /// </summary>
        public FluxAutoEnregistrementListViewModel(bool forPanier, bool withFlux, bool forScanneriste, SortParam<FluxAutoEnregistrementOrderBy>[] sort = null)
            : base(ItemViewModel.Create, false, 100)
        {
            this.m_WithFlux = withFlux;
            this.m_ForPanier = forPanier;
            this.m_ForScanneriste = forScanneriste;

            // A null sort falls back to the shared static default array. The same array instance
            // is then assigned to every list that relies on it.
            this.Sort = sort == null ? m_DefaultSort : sort;

            // The check column is added before any data column, so it is the first column counted
            // by FrozenColumnCount below.
            this.AddCheckColumn();
            if (forPanier)
            {
                // Panier layout: the Flux column is always present and NoLot takes the place of
                // IdIsu. The scanneriste flag only swaps the linked title for the plain title.
                this.m_ColumnDefinitions.AddRange(
                    FluxAutoLotIsuFluxAutoColumn.EanNatif,
                    FluxAutoLotIsuFluxAutoColumn.Disponibilite,
                    FluxAutoLotIsuFluxAutoColumn.Date,
                    FluxAutoLotIsuFluxAutoColumn.Prix,
                    FluxAutoLotIsuFluxAutoColumn.Distributeur,
                    FluxAutoLotIsuFluxAutoColumn.Flux,
                    forScanneriste ? FluxAutoLotIsuFluxAutoColumn.Titre : FluxAutoLotIsuFluxAutoColumn.TitreLink,
                    FluxAutoLotIsuFluxAutoColumn.Auteur,
                    FluxAutoLotIsuFluxAutoColumn.Marque,
                    FluxAutoLotIsuFluxAutoColumn.EANs,
                    FluxAutoLotIsuFluxAutoColumn.Image,
                    FluxAutoLotIsuFluxAutoColumn.Argumentaire,
                    FluxAutoLotIsuFluxAutoColumn.Format,
                    FluxAutoLotIsuFluxAutoColumn.RaisonInaccessibilité,
                    FluxAutoLotIsuFluxAutoColumn.UtilisateurCreation,
                    FluxAutoLotIsuFluxAutoColumn.UtilisateurSuiviPar,
                    FluxAutoLotIsuFluxAutoColumn.NoLot,
                    FluxAutoLotIsuFluxAutoColumn.Serie,
                    FluxAutoLotIsuFluxAutoColumn.NoCalipse,
                    FluxAutoLotIsuFluxAutoColumn.ISSN);
            }
            else
            {
                // Non-panier layout. It differs from the panier one in two ways: Flux depends on
                // withFlux, and IdIsu stands where NoLot was.
                this.m_ColumnDefinitions.AddRange(
                    FluxAutoLotIsuFluxAutoColumn.EanNatif,
                    FluxAutoLotIsuFluxAutoColumn.Disponibilite,
                    FluxAutoLotIsuFluxAutoColumn.Date,
                    FluxAutoLotIsuFluxAutoColumn.Prix,
                    FluxAutoLotIsuFluxAutoColumn.Distributeur);
                // Inserted between Distributeur and the title, so Flux keeps the same position as
                // in the panier layout.
                if (withFlux)
                    this.m_ColumnDefinitions.Add(FluxAutoLotIsuFluxAutoColumn.Flux);
                this.m_ColumnDefinitions.AddRange(
                    forScanneriste ? FluxAutoLotIsuFluxAutoColumn.Titre : FluxAutoLotIsuFluxAutoColumn.TitreLink,
                    FluxAutoLotIsuFluxAutoColumn.Auteur,
                    FluxAutoLotIsuFluxAutoColumn.Marque,
                    FluxAutoLotIsuFluxAutoColumn.EANs,
                    FluxAutoLotIsuFluxAutoColumn.Image,
                    FluxAutoLotIsuFluxAutoColumn.Argumentaire,
                    FluxAutoLotIsuFluxAutoColumn.Format,
                    FluxAutoLotIsuFluxAutoColumn.RaisonInaccessibilité,
                    FluxAutoLotIsuFluxAutoColumn.UtilisateurCreation,
                    FluxAutoLotIsuFluxAutoColumn.UtilisateurSuiviPar,
                    FluxAutoLotIsuFluxAutoColumn.IdIsu,
                    FluxAutoLotIsuFluxAutoColumn.Serie,
                    FluxAutoLotIsuFluxAutoColumn.NoCalipse,
                    FluxAutoLotIsuFluxAutoColumn.ISSN);
            }
            // Freezes the check column plus one more column when IsSingleChecked has a value. Null
            // gives 1 frozen column; true or false gives 2.
            this.m_ColumnDefinitions.FrozenColumnCount = 1 + (IsSingleChecked.HasValue ? 1 : 0);
        }

        /// <summary>
        /// Opens a new service for each page request; the using block disposes it once the page is
        /// read. If anything fails, the error is shown in a dialog and null is returned instead of
        /// a page, so callers of Load must accept null.
        /// </summary>
        protected override ResultList<FluxAutoEnregistrementListData> Load(FluxAutoEnregistrementQuery query, int startIndex, int count)
        {
            try
            {
                using (var svc = ServiceFactory.CreateService<IFluxAutoGestionService>())
                    return svc.Proxy.SearchAndVentilateEnregistrementFluxAuto(query, this.Sort, startIndex, count).ResultList;
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
            return null;
        }

        /// <summary>
        /// Export is offered only when the list holds at least one row.
        /// </summary>
        protected override bool CanExport()
        {
            return this.List.Count > 0;
        }

        protected override void Export()
        {
            // The order of additions here is the column order offered in the export dialog.
            List<ExportColumn> columns = new List<ExportColumn>();
            // Outside scanneriste mode the leading columns are EAN natif, lot number, ISU, with
            // none preselected. In scanneriste mode ISU comes first and these three start
            // selected, because m_ForScanneriste is true in that branch.
            if (!m_ForScanneriste)
            {
                columns.Add(new ExportColumn("Ean Natif", typeof(ItemViewModel), "EanNatifExport"));
                columns.Add(new ExportColumn("No Lot", typeof(ItemViewModel), "NoLot"));
                columns.Add(new ExportColumn("ISU", typeof(ItemViewModel), "IdIsuExport"));
            }
            else
            {
                columns.Add(new ExportColumn("ISU", typeof(ItemViewModel), "IdIsuExport") { IsSelected = m_ForScanneriste });
                columns.Add(new ExportColumn("Ean Natif", typeof(ItemViewModel), "EanNatifExport") { IsSelected = m_ForScanneriste });
                columns.Add(new ExportColumn("No Lot", typeof(ItemViewModel), "NoLot") { IsSelected = m_ForScanneriste });
            }

            columns.Add(new ExportColumn("EAN en base", typeof(ItemViewModel), "EANsExport"));
            columns.Add(new ExportColumn("Image", typeof(ItemViewModel), "ImageExport"));
            columns.Add(new ExportColumn("Disponibilité", typeof(ItemViewModel), "DisponibiliteExport"));
            columns.Add(new ExportColumn("Date", typeof(ItemViewModel), "DateExport"));
            columns.Add(new ExportColumn("Argumentaire", typeof(ItemViewModel), "ArgumentaireExport"));
            columns.Add(new ExportColumn("TDM", typeof(ItemViewModel), "TDMExport"));
            columns.Add(new ExportColumn("Titre", typeof(ItemViewModel), "TitreExport"));
            columns.Add(new ExportColumn("Auteur", typeof(ItemViewModel), "AuteurExport"));
            columns.Add(new ExportColumn("Prix", typeof(ItemViewModel), "PrixExport"));
            columns.Add(new ExportColumn("Marque", typeof(ItemViewModel), "MarqueExport"));
            columns.Add(new ExportColumn("Utilisateur Creation", typeof(ItemViewModel), "UtilisateurCreationExport"));
            columns.Add(new ExportColumn("Utilisateur Suivi Par", typeof(ItemViewModel), "UtilisateurSuiviParExport"));
            // Follows the constructor's rule for the grid: the Flux column exists when forPanier
            // is set or withFlux is set.
            if (m_ForPanier || m_WithFlux)
            {
                columns.Add(new ExportColumn("Flux", typeof(ItemViewModel), "FluxExport"));
            }
            columns.Add(new ExportColumn("Distributeur", typeof(ItemViewModel), "DistributeursExport"));
            columns.Add(new ExportColumn("Série", typeof(ItemViewModel), "SeriesExport"));
            columns.Add(new ExportColumn("ISSN", typeof(ItemViewModel), "ISSNExport"));
            columns.Add(new ExportColumn("No Calipse", typeof(ItemViewModel), "NoCalipse"));

            // The same enumerable serves as both the export data and the source of the row count
            // given to the dialog.
            var enumerable = new Enumerable(this);
            ExportDialogViewModel dialogViewModel = new ExportDialogViewModel("FluxAutoList", columns, enumerable, enumerable.Count);
            // Scanneriste exports are written without a header row.
            if (m_ForScanneriste)
                dialogViewModel.GenerateHeader = false;
            dialogViewModel.ExecuteDialog("ExportDialog", "ExportDialogView", "Export");
            // Check marks are cleared once ExecuteDialog returns, whatever the dialog's outcome.
            SetIsChecked(false);
        }

        protected override bool CanModificationGroupee()
        {
            // Bulk editing is never offered in scanneriste mode, and is not offered on an empty
            // list.
            return this.List.Count > 0 && !m_ForScanneriste;
        }

        protected override void ModificationGroupee()
        {
            var selection = new Enumerable(this);
            // Status editing needs all three: not panier, withFlux set, and the
            // "Lot.PostChangement" role. For example, panier=false, withFlux=true with the role
            // gives true; any panier list gives false.
            var canEditStatutEdc = !m_ForPanier && m_WithFlux && CustomPrincipal.ClientIsInRole("Lot.PostChangement");
            // Flux editing always needs withFlux. Panier lists need nothing more, while other
            // lists also need the "Lot.PostChangement" role. For example, panier=true,
            // withFlux=true gives true with no role check.
            var canEditFlux = m_ForPanier && m_WithFlux ||
                              !m_ForPanier && m_WithFlux && CustomPrincipal.ClientIsInRole("Lot.PostChangement");
            var res = ModificationGroupeeDialogViewModel.Run<ItemViewModel, FluxAutoEnregistrementListData>(selection, selection.Count, new SynoVex.Welnolia.Refonte.ViewModels.Lot.ModificationGroupeeViewModel(canEditStatutEdc, canEditFlux), 540, 690);
            // A true result triggers a reload of the list from the service and clears the check
            // marks. Any other result leaves the list and its check marks as they are.
            if (res)
            {
                this.RefreshList();
                SetIsChecked(false);
            }
        }

        /// <summary>
        /// Row wrapper around one record, reached through Content. The …Export properties turn
        /// record fields into plain strings for export columns. Missing values become "", and flags
        /// become "oui" or "non".
        /// </summary>
        public class ItemViewModel : CommonLineViewModel<FluxAutoEnregistrementListData>
        {
            /// <summary>
            /// Every row opens its image into this one named window, so opening another row's image
            /// reuses that window.
            /// </summary>
            private const string s_ElementsDeCouvertureWindowName = "isuListImageWindow";
            /// <summary>
            /// Caches the formatted reason text. Null means it has not been built yet.
            /// </summary>
            private string m_RaisonInaccessibilitéAsString;

            public ItemViewModel(int index, ICommand openLinkCommand, FluxAutoEnregistrementListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {
                // Only the first cover image becomes the thumbnail. Without covers, HasImagette
                // stays false, Imagette stays null and ShowInExtraWindowCommand stays null.
                if (data.ImageCouvertureList != null && data.ImageCouvertureList.Count > 0)
                {
                    var first = new ImageBlobModel(data.ImageCouvertureList[0], ImageBlobLoader.DefaultImagetteBlobLoader);
                    this.Imagette = new PaginatingImageBlobViewModel(first, 755.9055118110236, 755.9055118110236, false);
                    this.HasImagette = true;
                    this.ShowInExtraWindowCommand = new DelegateCommand(ShowInExtraWindow);
                }
                // The availability, flux and file-format sub view models are built from the
                // record's ids, even when an id has no value.
                this.DisponibiliteVM = new DisponibiliteViewModel(data.IdDisponibilite);
                this.FluxVM = new FluxViewModel(data.IdFlux);
                this.FormatFichierVM = new FormatFichierViewModel(data.IdFormatFichier);
            }

            /// <summary>
            /// Reached only through ShowInExtraWindowCommand, which exists only when Imagette was
            /// set. That is why Imagette is used here without a null check.
            /// </summary>
            private void ShowInExtraWindow()
            {
                var wvm = UIVisualizerService.GetNamedWindow(s_ElementsDeCouvertureWindowName, "WindowView");
                // The title is the linked record number and the native EAN. When there is no
                // linked record, NoCalipse is "", so the title starts with ": ".
                wvm.Title = this.NoCalipse + ": " + this.Content.EanNatif;
                // Reloads the same image (same IdImage and Fournisseur) through the default loader
                // instead of the thumbnail loader used for Imagette.
                var ibm = new ImageBlobModel(this.Imagette.ImageBlobModel.IdImage, this.Imagette.ImageBlobModel.Fournisseur, ImageBlobLoader.DefaultImageBlobLoader);
                wvm.Content = new PaginatingImageBlobViewModel(ibm, 755.9055118110236, 755.9055118110236, true);
            }

            /// <summary>
            /// Rows have no detail content; the base always receives null.
            /// </summary>
            private static object GetRowDetails(FluxAutoEnregistrementListData data)
            {
                return null;
            }

            public static ItemViewModel Create(int index, ICommand openLinkCommand, FluxAutoEnregistrementListData data)
            {
                return new ItemViewModel(index, openLinkCommand, data);
            }

            public bool HasImagette { get; private set; }

            public PaginatingImageBlobViewModel Imagette { get; private set; }

            public DisponibiliteViewModel DisponibiliteVM { get; private set; }

            public FormatFichierViewModel FormatFichierVM { get; private set; }

            public FluxViewModel FluxVM { get; private set; }

            public ICommand ShowInExtraWindowCommand { get; private set; }

            /// <summary>
            /// Deleted records show a fixed placeholder instead of their stored title. TitreExport
            /// reads this property, so exports show the placeholder too.
            /// </summary>
            public string Titre
            {
                get
                {
                    if (this.Content.FicheOuLienSupprime)
                        return "[Enregistrement supprimé]";
                    return this.Content.Titre;
                }
            }

            /// <summary>
            /// Deleted records have no reference, so nothing can be opened from them.
            /// </summary>
            public override EntiteReference EntiteReference
            {
                get
                {
                    if (this.Content.FicheOuLienSupprime)
                        return null;
                    return this.Content.EntiteReference;
                }
            }

            public string EanNatifExport { get { return Content.EanNatif; } }
            /// <summary>
            /// The numeric ISU, turned into text for export.
            /// </summary>
            public string IdIsuExport { get { return Content.IdIsu.ToString(); } }
            public string EANsExport { get { return Content.EANs; } }
            public string ImageExport
            {
                // Reports "oui" only when at least one cover image exists. That is the same test
                // the constructor uses for the thumbnail.
                get { return Content.ImageCouvertureList != null && Content.ImageCouvertureList.Count > 0 ? "oui" : "non"; }
            }
            public string DisponibiliteExport
            {
                // No availability id gives "". Otherwise the label is looked up in the shared
                // InstanceData catalogue.
                get { return !Content.IdDisponibilite.HasValue ? "" : InstanceData.Instance.Enregistrement.GetDisponibilite(Content.IdDisponibilite).Libelle; }
            }
            public string DateExport { get { return Content.DatesParution; } }
            public string ArgumentaireExport { get { return Content.HasArgumentaire ? "oui" : "non"; } }
            public string TDMExport { get { return Content.HasTableDesMatieres ? "oui" : "non"; } }
            public string TitreExport { get { return Titre; } }
            public string AuteurExport { get { return Content.Auteurs; } }
            public string PrixExport { get { return Content.Prix; } }
            public string MarqueExport { get { return Content.Marques; } }
            /// <summary>
            /// Unlike the follow-up user below, the creation user id is passed straight to the
            /// lookup, with no check for a missing value.
            /// </summary>
            public string UtilisateurCreationExport { get { return InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(Content.IdUtilisateurCreation); } }
            public string UtilisateurSuiviParExport
            {
                // No follow-up user gives "", so only existing ids reach the user lookup.
                get { return !Content.IdUtilisateurSuiviPar.HasValue ? "" : InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(Content.IdUtilisateurSuiviPar.Value); }
            }
            public string FluxExport
            {
                // The flux id is passed as is to the lot catalogue's GetFluxColor, and the
                // returned string is exported as the Flux value.
                get { return InstanceData.Instance.Lot.GetFluxColor(Content.IdFlux); }
            }
            public string DistributeursExport { get { return Content.Distributeurs; } }
            public string SeriesExport { get { return Content.Series; } }
            public string ISSNExport { get { return Content.ISSN; } }
            public string NoCalipse
            {
                // Formats the linked record's id. No linked record gives "". This also feeds the
                // title of the image window.
                get { return !Content.IdEnregistrementLie.HasValue ? "" : SynoVex.Welnolia.Refonte.Constants.Enregistrement.Enregistrement.NoCalipse(Content.IdEnregistrementLie.Value, false); }
            }
            public string NoLot
            {
                // The lot id is exported as plain digits, or "" when there is no lot.
                get { return !Content.IdLot.HasValue ? "" : Content.IdLot.Value.ToString(); }
            }

            public string RaisonInaccessibilitéAsString
            {
                get
                {
                    // The text is built on first read and kept. If the helper returns null, it is
                    // built again on the next read.
                    if (m_RaisonInaccessibilitéAsString == null)
                        m_RaisonInaccessibilitéAsString = EnregistrementLineViewModel.CreateRaisonInaccesibilitéAsString(Content.RaisonInaccessibilité);
                    return m_RaisonInaccessibilitéAsString;
                }
            }
        }
    }
}
