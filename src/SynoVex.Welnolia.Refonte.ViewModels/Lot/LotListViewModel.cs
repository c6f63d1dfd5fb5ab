/*
 * Presents a virtualised, paged grid of lots. Rows are fetched in blocks through
 * SearchAndVentilateLot, using the current query and sort. The constructor picks the full column
 * set or a reduced scanner-operator set, freezes the leading columns, and enables group assignment
 * only for users with the Isu.AssignerRedacteur role. Each row is wrapped in a LotLineViewModel,
 * which turns ids into labels through InstanceData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotListViewModel
        : CommonVirtualListViewModel<LotQuery, LotListViewModel.LotLineViewModel, LotListData, LotOrderBy>
    {
        /// <summary>
        /// A single static array is shared by every list: ascending by lot id.
        /// </summary>
        private static readonly SortParam<LotOrderBy>[] m_DefaultSort =
        {
            new SortParam<LotOrderBy> {Sort = LotOrderBy.IdLot, Descending = false}
        };

        public LotListViewModel(Boolean? isSingleSelect, int itemsPerCacheBlock, bool forScanneriste)
            : base(LotLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
        {
            // Tri par défaut
            Sort = m_DefaultSort;

            // Ajout des colonnes standards
            AddCheckColumn();

            if (!forScanneriste)
            {
                // The full layout has 18 columns. The scanner-operator layout keeps 11, dropping
                // Categorie, Emetteur, Etat, DateLivraison and the three pôles. Both layouts start
                // with IdLot then Flux.
                m_ColumnDefinitions.AddRange(
    LotColumn.IdLot,
    LotColumn.Flux,
    LotColumn.Categorie,
    LotColumn.Type,
    LotColumn.Emetteur,
    LotColumn.IdPanier,
    LotColumn.Etat,
    LotColumn.NbNotice,
    LotColumn.DateCreation,
    LotColumn.DateLivraisonPrevue,
    LotColumn.DateLivraison,
    LotColumn.PoleRedacteur,
    LotColumn.PoleScan,
    LotColumn.PoleSaisie,
    LotColumn.NbTDM,
    LotColumn.NbCouv,
    LotColumn.NbComm,
    LotColumn.Redacteur);

            }
            else
            {
                m_ColumnDefinitions.AddRange(
                    LotColumn.IdLot,
                    LotColumn.Flux,
                    LotColumn.Type,
                    LotColumn.IdPanier,
                    LotColumn.DateCreation,
                    LotColumn.NbNotice,
                    LotColumn.DateLivraisonPrevue,
                    LotColumn.NbTDM,
                    LotColumn.NbCouv,
                    LotColumn.NbComm,
                    LotColumn.Redacteur);
            }
            
            // Tous les éléments qui ne bougent jamais
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked == null ? 0 : 1);

            ModificationGroupéeAble = CustomPrincipal.ClientIsInRole("Isu.AssignerRedacteur");
            ModificationGroupeeToolTip = "Assignation groupée";
        }

        /// <summary>
        /// Uses cache blocks of 100 items.
        /// </summary>
        public LotListViewModel(Boolean? isSingleSelect, bool forScanneriste)
            : this(isSingleSelect, 100, forScanneriste)
        {
        }

        protected override ResultList<LotListData> Load(LotQuery query, int startIndex, int count)
        {
            try
            {
                using (var service = ServiceFactory.CreateService<ILotService>())
                {
                    // The result list is returned while the proxy is still in scope, and the using
                    // block disposes the proxy afterwards.
                    return service.Proxy.SearchAndVentilateLot(query, Sort, startIndex, count).ResultList;
                }
            }
            catch (QueryParserException queryEx)
            {
                // Query syntax errors go to the error visualiser. Every other exception gets the
                // exception dialog. Both paths return null instead of rethrowing.
                UIVisualizerService.InvokeError(queryEx);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
            return null;
        }

        /// <summary>
        /// Must be assigned before a group modification completes, since ModificationGroupee
        /// dereferences it after a successful dialog.
        /// </summary>
        public LotVentilateurViewModel LotVentilateurViewModel { get; set; }
        internal Boolean ModificationGroupéeAble { get; private set; }
        protected override Boolean CanModificationGroupee()
        {
            // Group modification needs the role and at least one row.
            return (ModificationGroupéeAble && List.Count > 0);
        }

        protected override void ModificationGroupee()
        {
            // CheckedIds is temporarily resized to the list length so the count covers every row,
            // and then its previous capacity is restored.
            var checkedIndex = CheckedIds.Capacity;
            CheckedIds.Capacity = List.Count;
            var checkedCount = CheckedIds.GetCount(true);
            CheckedIds.Capacity = checkedIndex;

            // With nothing checked, no dialog opens.
            if (checkedCount == 0)
                return;

            var all = new CommonVirtualListViewModel<LotLineViewModel, LotListData>.Enumerable(this);

            if (ModificationGroupeeDialogViewModel.Run<LotLineViewModel, LotListData>(all, all.Count, new ModificationGroupéeViewModel()))
            {
                // Passes true only when every row was checked. For example, 5 checked out of 5
                // rows passes true, and 4 out of 5 passes false.
                LotVentilateurViewModel.RefreshVentilatedList(checkedCount == List.Count);
            }
        }


        /// <summary>
        /// Classe d'affichage d'une ligne pour Lot
        /// </summary>
        public class LotLineViewModel : CommonLineViewModel<LotListData>
        {
            private FluxViewModel m_FluxVM = null;
            public LotLineViewModel(int index, ICommand openLinkCommand, LotListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {
                // A FluxViewModel is built for each row from its flux id, when the row is created.
                m_FluxVM = new FluxViewModel(data.IdFlux);
            }

            private static object GetRowDetails(LotListData data)
            {
                // Rows have no detail content.
                return null;
            }

            public static LotLineViewModel Create(int index, ICommand openLinkCommand, LotListData data)
            {
                return new LotLineViewModel(index, openLinkCommand, data);
            }

            public FluxViewModel FluxVM { get { return m_FluxVM; } }
            public String Categorie { get { return InstanceData.Instance.Lot.Categorie.GetLibelle(Content.IdCategorie); } }
            public String Type { get { return InstanceData.Instance.Lot.GetType(Content.IdType); } }
            public String Etat { get { return InstanceData.Instance.Lot.GetEtat(Content.IdEtat); } }
            /// <summary>
            /// The nullable pôle ids are cast to byte only after the null check. Missing pôles show
            /// as empty text.
            /// </summary>
            public String PoleRedacteur { get { return Content.IdPoleRedacteur == null ? String.Empty : InstanceData.Instance.Lot.GetPole((byte)Content.IdPoleRedacteur); } }
            public String PoleScan { get { return Content.IdPoleScan == null ? String.Empty : InstanceData.Instance.Lot.GetPole((byte)Content.IdPoleScan); } }
          
            public String PoleSaisie { get { return Content.IdPoleSaisie.HasValue ? InstanceData.Instance.Lot.GetPole(Content.IdPoleSaisie.Value) : String.Empty; } }
            public String Redacteur {
                get
                {
                    // Shows empty text when the id collection is null or empty, and a lookup
                    // result otherwise.
                    if (Content.IdUtilisateurRedacteur != null && Content.IdUtilisateurRedacteur.Count > 0)
                    {
                        return InstanceData.Instance.Lot.GetUtilisateurRedacteur(Content.IdUtilisateurRedacteur);
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
            }
        }
    }
}
