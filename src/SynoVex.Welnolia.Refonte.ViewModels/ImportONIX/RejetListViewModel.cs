/*
 * Lists rejected import movements page by page for a virtualized grid. Load asks the import
 * service for one page of the search-and-breakdown result using the current Sort and keeps only
 * the page. Each row is wrapped in a RejetLineViewModel, which turns raw fields into display
 * strings through shared lookup data. The list starts sorted by IdEnregistrement ascending, adds a
 * check column and fifteen data columns, and freezes the leading ones. Export walks the whole list
 * and writes fifteen export columns. The group modification path maps rows onto record lines and
 * runs the record group dialog, and CanModificationGroupee returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class RejetListViewModel : CommonVirtualListViewModel<MouvementQuery, RejetListViewModel.RejetLineViewModel, RejetListData, RejetOrderBy>
    {
        #region RejetLineViewModel
        /// <summary>
        /// Wraps one RejetListData row. Every display property reads Content on each access, so the
        /// lookups run on each read and are not cached.
        /// </summary>
        public class RejetLineViewModel : CommonLineViewModel<RejetListData>
        {
            private FormatFichierViewModel m_FormatFichierVM;

            public RejetLineViewModel(int index, System.Windows.Input.ICommand openLinkCommand, RejetListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {
                // Built once, from the row's nullable IdFormatFichier.
                m_FormatFichierVM = new FormatFichierViewModel(data.IdFormatFichier);
            }

            /// <summary>
            /// Row-details factory passed to the base, and it returns null for every row.
            /// </summary>
            private static object GetRowDetails(RejetListData rejet)
            {
                return null;
            }

            /// <summary>
            /// Static factory passed to the base list constructor, which builds rows through it.
            /// </summary>
            public static RejetLineViewModel Create(int index, System.Windows.Input.ICommand openLinkCommand, RejetListData data)
            {
                return new RejetLineViewModel(index, openLinkCommand, data);
            }
            public int IdEnregistrement { get { return Content.IdEnregistrement; } }

            public int IdMouvement { get { return Content.IdMouvement; } }
            public int IdFichier { get { return Content.IdFichier; } }

            /// <summary>
            /// Turns the state Id into its label through the shared import lookup data.
            /// </summary>
            public string Etat { get { return ClientLayer.InstanceData.Instance.ImportONIX.GetEtatMouvement(Content.IdEtat); } }
            public string EANNumerique { get { return Content.EANNumerique; } }
            public string EANPapier { get { return Content.EANPapier; } }
            public string Titre { get { return Content.Titre; } }
            public string Auteurs { get { return Content.Auteurs; } }
            public string Marque { get { return Content.Marque; } }
            public string Fournisseur { get { return Content.NomFournisseur; } }
            /// <summary>
            /// Gives year, month and day digits with no separators (yyyyMMdd), and an empty string
            /// when QuandImport is null.
            /// </summary>
            public string QuandImport { get { return Content.QuandImport.HasValue ? Content.QuandImport.Value.ToString("yyyyMMdd") : ""; } }
            public string Format
            {
                get
                {
                    // A null format Id gives an empty string. Otherwise the label comes from the
                    // shared file-format list.
                    return Content.IdFormatFichier.HasValue ?
                        ClientLayer.InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(Content.IdFormatFichier.Value) :
                        string.Empty;
                }
            }
            /// <summary>
            /// Booleans become Oui or Non, so the grid and the export both get text.
            /// </summary>
            public string HorsPerimetre { get { return Content.HorsPerimetre ? "Oui" : "Non"; } }
            public string PNB { get { return Content.PNB ? "Oui" : "Non"; } }
            /// <summary>
            /// The lot text comes from Constants.Lot.Lot.NoCalipse applied to the row's IdLot.
            /// </summary>
            public string Lot { get { return Constants.Lot.Lot.NoCalipse(Content.IdLot); } }
            public string TypeRejet { get { return ClientLayer.InstanceData.Instance.ImportONIX.GetTypeRejet(Content.IdTypeRejet); } }

            public FormatFichierViewModel FormatFichierVM { get { return m_FormatFichierVM; } }

            
        }
        #endregion RejetLineViewModel

        #region constructeur
        public RejetListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
            : base(RejetLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
        {
            // Sort starts as the shared default, a single ascending key on IdEnregistrement.
            Sort = m_DefaultSort;

            // Added before the data columns, so the check column comes first.
            AddCheckColumn();

            m_ColumnDefinitions.AddRange(RejetColumn.IdEnregistrement, RejetColumn.IdMouvement, RejetColumn.IdFichier, RejetColumn.Lot,
                                        RejetColumn.TypeRejet,
                                        RejetColumn.EANNumerique, RejetColumn.EANPapier, RejetColumn.Titre, RejetColumn.Auteurs, RejetColumn.Marque,
                                        RejetColumn.Fournisseur, RejetColumn.QuandImport, RejetColumn.Format, 
                                        RejetColumn.HorsPerimetre, RejetColumn.PNB );

            // Freezes 2 columns, or 3 when IsSingleChecked has a value. For example, null gives 2,
            // and true or false gives 3.
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked.HasValue ? 1 : 0); 
        }
        /// <summary>
        /// Uses cache blocks of 100 items.
        /// </summary>
        public RejetListViewModel(bool? isSingleSelect)
            : this(isSingleSelect, 100)
        {
           
        }
        #endregion constructeur

        #region methodes
        protected override DataContracts.ResultList<RejetListData> Load(MouvementQuery query, int startIndex, int count)
        {
            // A query parse error goes to the UI error service, and any other exception opens the
            // exception dialog. In both cases nothing is rethrown and Load returns null.
            try
            {
                // The holder is disposed after the call, and also when the call throws.
                using (ServiceHolder<IImportONIXService> service = ServiceFactory.CreateService<IImportONIXService>())
                {
                    // Only the result page is kept; the breakdown is ignored.
                    return service.Proxy.SearchAndVentilateRejet(query, Sort, startIndex, count, Search.VentilateOrderBy.Count).ResultList;
                }
            }
            catch (DataContracts.Exceptions.QueryParserException ex)
            {
                UIVisualizerService.InvokeError(ex);
            }
            catch (Exception ex) 
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
            // Reached only after an exception has been shown, with null standing for no page.
            return null;
        }

        protected override bool CanExport()
        {
            // Export is offered only when List holds at least one row.
            return List.Count > 0;
        }
        protected override void Export()
        {
            // The Enumerable walks the rows through this view model, and its Count is passed to
            // the dialog with it.
            var enumerable = new RejetListViewModel.Enumerable(this);
            ExportDialogViewModel.Run("RejetList", m_AvailableExportColumns, enumerable, enumerable.Count);

        }
        #endregion methodes
        #region attributs
        /// <summary>
        /// Static, so every instance shares this single-key array.
        /// </summary>
        static readonly Search.SortParam<RejetOrderBy>[] m_DefaultSort = new[] { new Search.SortParam<RejetOrderBy> { Sort = RejetOrderBy.IdEnregistrement, Descending = false } };
        #region ModificationGroupee

        protected override bool CanModificationGroupee()
        {
            // Group modification is reported as unavailable for this list.
            return false;
        }

        protected override void ModificationGroupee()
        {
            // Each row becomes a record line keyed by its EntiteReference Id, with only the
            // digital EAN in EANs, index -1 and a null link command. The query is deferred, so
            // list.Count() and Run each enumerate it and build new line objects.
            var list = new RejetListViewModel.Enumerable(this).Select(isoLine =>
                            new EnregistrementListData(isoLine.EntiteReference.Id)
                            {
                                EANs = isoLine.EANNumerique
                            }
                        ).Select<EnregistrementListData, EnregistrementLineViewModel>(
                        data => new EnregistrementLineViewModel(-1, null, data));

            // When Run returns true, the list is reloaded with RefreshList.
            if (ModificationGroupeeDialogViewModel.Run<EnregistrementLineViewModel, EnregistrementListData>(
                list, list.Count(), new Enregistrement.ModificationGroupeeViewModel(),
                540, 690))
            {
                RefreshList();
            }
        }
        #endregion ModificationGroupee

        /// <summary>
        /// Each entry pairs a header with the name of a RejetLineViewModel property, written as a
        /// string. A renamed line property must be renamed here too.
        /// </summary>
        static readonly ExportColumn[] m_AvailableExportColumns = new[]
	    {
            new ExportColumn("Id Enregistrement", typeof(RejetLineViewModel), "IdEnregistrement"),
            new ExportColumn("Id Mouvement", typeof(RejetLineViewModel), "IdMouvement"),
            new ExportColumn("Id Fichier", typeof(RejetLineViewModel), "IdFichier"),
            new ExportColumn("Lot", typeof(RejetLineViewModel), "Lot"),
            new ExportColumn("Type rejet", typeof(RejetLineViewModel), "TypeRejet"),
            new ExportColumn("EAN Numerique", typeof(RejetLineViewModel), "EANNumerique"),
            new ExportColumn("EAN Papier", typeof(RejetLineViewModel), "EANPapier"),
            new ExportColumn("Titre", typeof(RejetLineViewModel), "Titre"),
            new ExportColumn("Auteurs", typeof(RejetLineViewModel), "Auteurs"),
            new ExportColumn("Marque", typeof(RejetLineViewModel), "Marque"),
            new ExportColumn("Fournisseur", typeof(RejetLineViewModel), "Fournisseur"),
            new ExportColumn("Quand Import", typeof(RejetLineViewModel), "QuandImport"),
            new ExportColumn("Format", typeof(RejetLineViewModel), "Format"),
            new ExportColumn("Hors Périmètre", typeof(RejetLineViewModel), "HorsPerimetre"), 
            new ExportColumn("PNB", typeof(RejetLineViewModel), "PNB")
		};
        #endregion attributs
    }
}
