/*
 * Provides the sortable, block-cached grid of enregistrements, with export, bulk edit and print
 * commands. The constructor sets the default sort to OeuvreTitre ascending, adds the details and
 * check columns and then the 29 catalogue columns from EnregistrementColumn, freezes the leading
 * columns and turns on all three commands. Load fetches a page: it sends the current query, Sort,
 * start index and count to IEnregistrementService.Search through a fresh proxy, and returns null
 * instead of throwing when that fails. The export, print and bulk-edit overrides each wrap the
 * list in the Enumerable helper and pass it, with its count, to the matching dialog, and bulk edit
 * refreshes the list afterwards when its dialog returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementListViewModel : CommonVirtualListViewModel<EnregistrementQuery, EnregistrementLineViewModel, EnregistrementListData, EnregistrementOrderBy>
    {
        /// <summary>
        /// itemsPerCacheBlock is passed unchanged to the base, and the one-argument constructor
        /// supplies 100.
        /// </summary>
        public EnregistrementListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
            : base(EnregistrementLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
        {
            // Load passes Sort to the service on every page. Sort is assigned the static array
            // that all instances share.
            Sort = m_DefaultSort;
            AddDetailsColumn();
            AddCheckColumn();
            m_ColumnDefinitions.AddRange(new[]
                                             {
                                                 EnregistrementColumn.Title,
                                                 EnregistrementColumn.Couverture,
                                                 EnregistrementColumn.Format,
                                                 EnregistrementColumn.Auteur,
                                                 EnregistrementColumn.Marque,
                                                 EnregistrementColumn.Serie,
                                                 EnregistrementColumn.NumerosPartie,
                                                 EnregistrementColumn.Ean,
                                                 EnregistrementColumn.Isbn,
                                                 EnregistrementColumn.Isbn13,
                                                 EnregistrementColumn.DateParut,
                                                 EnregistrementColumn.Dispo,
                                                 EnregistrementColumn.Distributeur,
                                                 EnregistrementColumn.CodesDistributeur,
                                                 EnregistrementColumn.IdUtilisateurSuiviPar,
                                                 EnregistrementColumn.Prix,
                                                 EnregistrementColumn.NoCalipse,
                                                 EnregistrementColumn.RaisonInaccessibilité,
                                                 EnregistrementColumn.Etat,
                                                 EnregistrementColumn.Genre,
                                                 EnregistrementColumn.Public,
                                                 EnregistrementColumn.Theme,
                                                 EnregistrementColumn.DeweyCodes,
                                                 EnregistrementColumn.DeweyLHCodes,
                                                 EnregistrementColumn.ClilFel,
                                                 EnregistrementColumn.ClilCalculé,
                                                 EnregistrementColumn.Thema,
                                                 EnregistrementColumn.Qualificatif,
                                                 EnregistrementColumn.PNB
                                             });
            // As a worked example, when IsSingleChecked is null the first 2 columns are frozen,
            // and when it holds any value, true or false, 3 are frozen.
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked != null ? 1 : 0);
            // The three command flags start true, and their internal setters let other code in the
            // assembly turn export, bulk edit or print off for a given list. Each Can method also
            // requires at least one row in List.
            Exportable = true;
            ModificationGroupéeAble = true;
            Printable = true;
        }

        /// <summary>
        /// The default sort is a single ascending sort on OeuvreTitre, held in a static array. It
        /// is initialised before any constructor reads it, even though it is declared after the
        /// first constructor.
        /// </summary>
        private static readonly SortParam<EnregistrementOrderBy>[] m_DefaultSort = new[] 
                                                                                      { 
                                                                                          new SortParam<EnregistrementOrderBy>
                                                                                              {
                                                                                                  Sort = EnregistrementOrderBy.OeuvreTitre,
                                                                                                  Descending = false
                                                                                              }
                                                                                      };

        public EnregistrementListViewModel(bool? isSingleSelect)
            : this(isSingleSelect, 100)
        {
        }

        protected override ResultList<EnregistrementListData> Load(EnregistrementQuery query, int startIndex, int count)
        {
            try
            {
                // A new service proxy is opened for each page and disposed when Search returns or
                // throws, and startIndex and count are passed straight through with the current
                // Sort.
                using (var proxy = ServiceFactory.CreateService<IEnregistrementService>())
                {
                    return proxy.Proxy.Search(query, Sort, startIndex, count);
                }
            }
            catch (QueryParserException ex)
            {
                // Query parse failures are reported through the UI error service rather than the
                // exception dialog. This catch has to come before the general one, because C#
                // rejects a more specific catch placed after a broader one.
                UIVisualizerService.InvokeError(ex);
            }
            catch (Exception ex)
            {
                // Any other failure, including errors raised while creating or disposing the
                // proxy, shows the exception dialog.
                ExceptionDialogViewModel.ShowDialog(ex);
            }
            // This line is reached only after one of the catches. Callers of Load receive null,
            // not an empty ResultList, when a page cannot be fetched.
            return null;
        }

        #region Export

        internal bool Exportable { get; set; }

        protected override bool CanExport()
        {
            // An empty List disables export even when Exportable is true.
            return Exportable && List.Count > 0;
        }

        protected override void Export()
        {
            EnregistrementListExportUtils.Export(this);
        }
        #endregion

        internal bool ModificationGroupéeAble { get; set; }

        protected override bool CanModificationGroupee()
        {
            return ModificationGroupéeAble && List.Count > 0;
        }

        protected override void ModificationGroupee()
        {
            // Bulk edit receives the wrapper and its count. The list is refreshed only when Run
            // returns true, so any other result leaves the displayed rows untouched.
            var list = new Enumerable(this);

            if (ModificationGroupeeDialogViewModel.Run<EnregistrementLineViewModel, EnregistrementListData>(list, list.Count, new ModificationGroupeeViewModel(), 540, 690))
                RefreshList();
        }
        #region Print

        internal bool Printable { get; set; }

        protected override bool CanPrint()
        {
            return Printable && List.Count > 0;
        }

        protected override void Print()
        {
            // Printing uses the same wrapper-and-count pair as export and bulk edit, and it does
            // not refresh the list afterwards.
            var list = new Enumerable(this);
            ListPrintDialogViewModel.Run(list, list.Count);
        }
        #endregion
    }
}
