/*
 * Lists baskets from the lot service in a paged, sortable grid with a check column. The static
 * PanierColumn class supplies the eight column definitions, and the list constructor adds them in
 * a fixed order and freezes the leading ones. Load serves each request for a start index and count
 * with a single SearchAndVentilatePanier call under the current Sort. On failure it shows the
 * error and returns null. Each row wraps one PanierListData through PanierLineViewModel, which
 * decides from the CCRE validation date and the user's roles whether the basket may be opened.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Lot;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// Each getter returns a new ColumnDefinition, so callers can change visibility without
    /// affecting other grids.
    /// </summary>
    public static class PanierColumn
    {
        /// <summary>
        /// The basket number cannot be hidden. All the other columns can.
        /// </summary>
        public static ColumnDefinition IdPanier
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "PanierColumn.IdPanier",
                    Name = "N° panier",
                    IsVisible = true,
                    CanBeInvisible = false,
                };
            }
        }

        /// <summary>
        /// The creation date column is the second one the list adds, so it is always among the
        /// frozen columns.
        /// </summary>
        public static ColumnDefinition DateCreation
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "PanierColumn.DateCreation",
                    Name = "Date création",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        public static ColumnDefinition DateValidationCCRE
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "PanierColumn.DateValidationCCRE",
                    Name = "Date validation CCRE",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        public static ColumnDefinition DateValidationSCAN
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "PanierColumn.DateValidationSCAN",
                    Name = "Date validation SCAN",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition NbEAN
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "PanierColumn.NbEAN",
                    Name = "Nb EAN",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        public static ColumnDefinition NbTDM
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "PanierColumn.NbTDM",
                    Name = "Nb TDM",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        /// <summary>
        /// This column's display name is "A scanner" rather than a form of NbCouv.
        /// </summary>
        public static ColumnDefinition NbCouv
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "PanierColumn.NbCouv",
                    Name = "A scanner",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        public static ColumnDefinition NbComm
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "PanierColumn.NbComm",
                    Name = "Nb Comm",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }
    }

    /// <summary>
    /// Its type arguments are, in order, the query type, the row view model, the data item and the
    /// sort key.
    /// </summary>
    public class PanierListViewModel : CommonVirtualListViewModel
        <
            PanierQuery,
            PanierListViewModel.PanierLineViewModel,
            PanierListData,
            PanierOrderBy
          >
    {
        /// <summary>
        /// Rows are built through PanierLineViewModel.Create. Sorting starts by DatLocCcre
        /// ascending.
        /// </summary>
        public PanierListViewModel(bool? isSingleSelect, int itemsPerCacheBlock) : base(PanierLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
        {
            // The starting sort is PanierOrderBy.CreationQuand, ascending, taken from
            // m_DefaultSort.
            Sort = m_DefaultSort;

            // The check column is added before the eight basket columns. The frozen count below
            // includes it only when IsSingleChecked is not null.
            AddCheckColumn();

            // This call sets the column order. IdPanier and DateCreation come first, so those are
            // the two data columns that get frozen.
            m_ColumnDefinitions.AddRange(
                        PanierColumn.IdPanier,
                        PanierColumn.DateCreation,
                        PanierColumn.DateValidationCCRE,
                        PanierColumn.DateValidationSCAN,
                        PanierColumn.NbEAN,
                        PanierColumn.NbTDM,
                        PanierColumn.NbCouv,
                        PanierColumn.NbComm);

            // Freezes the basket number and the creation date, plus the check column when one is
            // shown. That gives 3 when IsSingleChecked is not null.
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked == null ? 0 : 1);
        }

        /// <summary>
        /// Uses cache blocks of 100 rows.
        /// </summary>
        public PanierListViewModel(bool? isSingleSelect) : this(isSingleSelect, 100) { }

       
        /// <summary>
        /// Shows an error and returns null on failure instead of throwing. A query parse error gets
        /// the lighter error display.
        /// </summary>
        protected override ResultList<PanierListData> Load(PanierQuery query, int startIndex, int count)
        {
            try
            {
                using (var lotSrv = SynoVex.Welnolia.Refonte.ClientLayer.Services.ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.ILotService>())
                {
                    // Each call opens its own service proxy and passes the view model's current
                    // Sort. Ventilation is ordered by label, and only its ResultList is returned.
                    return lotSrv.Proxy.SearchAndVentilatePanier(query, Sort, startIndex, count, SynoVex.Welnolia.Refonte.Search.VentilateOrderBy.Label).ResultList;
                }
            }
            catch (QueryParserException ex)
            {
                // A query that cannot be parsed is reported through InvokeError, not the full
                // exception dialog.
                SynoVex.Welnolia.Refonte.ViewModels.UIVisualizerService.InvokeError(ex);
            }
            catch (System.Exception ex)
            {
                // Every other failure, including a service or connection error, opens the
                // exception dialog.
                SynoVex.Welnolia.Refonte.ViewModels.ExceptionDialogViewModel.ShowDialog(ex);
            }
            // This line is reached only after one of the catches has run. In that case Load
            // returns null instead of a result list.
            return null;
        }

        /// <summary>
        /// A single sort key, creation time, with Descending false.
        /// </summary>
        private static readonly SortParam<PanierOrderBy>[] m_DefaultSort = new[]
        {
            new SortParam<PanierOrderBy>
            {
                Sort = PanierOrderBy.CreationQuand,
                Descending = false
            }
        };

        /// <summary>
        /// Rows have no detail content: GetRowDetails always returns null.
        /// </summary>
        public class PanierLineViewModel : CommonLineViewModel<PanierListData>
        {
            public PanierLineViewModel(int index, System.Windows.Input.ICommand openLinkCommand, PanierListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            { }

            /// <summary>
            /// This is passed to the base constructor as the row-details function, so every row
            /// gets null details.
            /// </summary>
            private static object GetRowDetails(PanierListData data)
            {
                return null;
            }

            public static PanierLineViewModel Create(int index, System.Windows.Input.ICommand openLinkCommand, PanierListData data)
            {
                // The signature matches the factory the list constructor hands to its base, so
                // rows can be built without calling the constructor directly.
                return new PanierLineViewModel(index, openLinkCommand, data);
            }

            /// <summary>
            /// Opening is allowed when the basket has no CCRE validation yet. Once it is validated,
            /// only users in role "Panier.List" may open it.
            /// </summary>
            public bool OpenLinkEnabled
            {
                get
                {
                    // For example, a basket with ValidationCCRE null can be opened by any user.
                    // Once that date is set, the result depends only on the "Panier.List" role.
                    return Content.ValidationCCRE == null || CustomPrincipal.ClientIsInRole("Panier.List");
                }
            }
        }     
    }
}
