/*
 * Shows movement records as a virtual, sortable grid that loads rows block by block from
 * IObvoLioService.SearchAndVentilateMouvement and keeps only the ResultList part of each answer.
 * The base class calls Load with a start index and a count, and wraps each returned
 * MouvementListData in a MouvementLineViewModel through the factory passed to the base
 * constructor. Line properties turn stored ids into display labels through the shared InstanceData
 * lookups. Export reads those same line properties by name, using the fixed column set declared at
 * the end of the class.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
    public class MouvementListViewModel : CommonVirtualListViewModel<MouvementQuery, MouvementListViewModel.MouvementLineViewModel, MouvementListData, MouvementOrderBy>
    {
        #region Constructors

        /// <summary>
        /// itemsPerCacheBlock is handed to the base class, which uses it as the block size for the
        /// paged loads that call Load.
        /// </summary>
        public MouvementListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
            : base((i, c, d) => MouvementLineViewModel.Create(i, c, d), isSingleSelect, itemsPerCacheBlock)
        {
            // The default sort is set before any load runs, so the first block comes back ordered
            // by IdMouvement, ascending.
            Sort = m_DefaultSort;
            base.AddCheckColumn();
            m_ColumnDefinitions.AddRange(MouvementColumn.IdMouvement,
                                           MouvementColumn.IdFichier,
                                           MouvementColumn.NomFichier,
                                           MouvementColumn.IdNotice,
                                           MouvementColumn.TypeEntite,
                                           MouvementColumn.Etat,
                                           MouvementColumn.QuandImport,
                                           MouvementColumn.AuteurEdit,
                                           MouvementColumn.MatiereEdit,
                                           MouvementColumn.N039);
            // Two leading columns stay frozen. When IsSingleChecked is not null a third is frozen
            // as well, which makes 3 instead of 2.
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked != null ? 1 : 0);
        }

        /// <summary>
        /// Uses 100 rows per cache block.
        /// </summary>
        public MouvementListViewModel(bool? isSingleSelect)
            : this(isSingleSelect, 100)
        {
        }        
       
        #endregion

        #region Implementation of abstract methods

        /// <summary>
        /// Asks the service for count rows starting at startIndex under the current Sort.
        /// VentilateOrderBy.Label is required by the call, but the ventilation part of the result
        /// is dropped here.
        /// </summary>
        protected override ResultList<MouvementListData> Load(MouvementQuery query, int startIndex, int count)
        {
            try
            {
                using (var serviceHolder = ServiceFactory.CreateService<IObvoLioService>())
                    return serviceHolder.Proxy.SearchAndVentilateMouvement(query, Sort, startIndex, count, VentilateOrderBy.Label).ResultList;
            }
            catch (QueryParserException e)
            {
                // A query parse error goes to the UI error channel, while any other exception
                // opens the exception dialog. In both cases execution falls through to return
                // null.
                UIVisualizerService.InvokeError(e);
            }
            catch (Exception e)
            {
                ExceptionDialogViewModel.ShowDialog(e);
            }

            return null;
        }

        #endregion        

        #region Liste de modifications groupees

        protected override bool CanModificationGroupee()
        {
            // Grouped modification is always turned off for this list.
            return false;
        }

        #endregion

        #region Standards refonte
        #region Validation

        protected override bool CanExport()
        {
            // An empty list disables export.
            return List.Count > 0;
        }

        protected override void Export()
        {
            var mouvementList = new Enumerable(this);
            // "MouvementList" is passed with the column set and the wrapped list's count, so the
            // export covers every row and not just the cached block.
            ExportDialogViewModel.Run("MouvementList", m_AvailableExportColumns, mouvementList, mouvementList.Count);
        }

        #endregion

        #endregion

        #region Line view models

        public class MouvementLineViewModel : CommonLineViewModel<MouvementListData>
        {
            #region Constructors

            public MouvementLineViewModel(int index, ICommand openLinkCommand, MouvementListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {
            }

            #endregion

            #region Item details

            /// <summary>
            /// Rows have no detail content, so this returns null for every row.
            /// </summary>
            private static object GetRowDetails(MouvementListData data)
            {
                return null;
            }

            #endregion

            public static MouvementLineViewModel Create(int index, ICommand openLinkCommand, MouvementListData data)
            {
                return new MouvementLineViewModel(index, openLinkCommand, data);
            }

            public int IdMouvement
            {
                get { return Content.IdMouvement; }
            }

            public int IdFichier
            {
                get { return Content.IdFichier; }
            }

            public string NomFichier
            {
                get { return Content.NomFichier; }
            }

            #region Etat
            public string Etat
            {
                // Converts the stored IdEtat into its label through the shared InstanceData
                // lookup. The grid and the export both show this text.
                get { return InstanceData.Instance.ObvoLio.GetEtatMouvement(Content.IdEtat); }
            }
            #endregion

            public string IdNotice
            {
                get { return Content.IdNotice; }
            }

            public string QuandImport
            {
                // Formats the import timestamp as eight digits, year then month then day, with no
                // separators and no time part.
                get { return Content.QuandImport.ToString("yyyyMMdd"); }
            }

            #region TypeEntite

            public string TypeEntite
            {
                get { return InstanceData.Instance.ObvoLio.GetTypeEntite(Content.IdTypeEntite); }
            }
            #endregion
            public string N039
            {
                get
                {
                    // A false flag shows as an empty cell and a true flag as "oui", so the grid
                    // and the export only mark rows that carry the flag.
                    if (!Content.N039)
                        return "";

                    return "oui";
                }
            }
        }        
        #endregion

        #region Private fields

        private static readonly SortParam<MouvementOrderBy>[] m_DefaultSort =
            {
                new SortParam<MouvementOrderBy>{ Sort = MouvementOrderBy.IdMouvement, Descending = false}
            };
        
        #endregion

        #region Export config

        /// <summary>
        /// Each export column names a MouvementLineViewModel property as a string, so renaming a
        /// line property means changing its entry here too. AuteurEdit and MatiereEdit appear in
        /// the grid but not in this export set.
        /// </summary>
        private static readonly ExportColumn[] m_AvailableExportColumns =
        {
            new ExportColumn("Id Mouvement", typeof(MouvementLineViewModel), "IdMouvement"),
            new ExportColumn("Id Fichier", typeof(MouvementLineViewModel), "IdFichier"),
            new ExportColumn("Etat", typeof(MouvementLineViewModel), "Etat"),
            new ExportColumn("Id Notice", typeof(MouvementLineViewModel), "IdNotice"),
            new ExportColumn("Nom fichier", typeof(MouvementLineViewModel), "NomFichier"),
            new ExportColumn("Quand Import", typeof(MouvementLineViewModel), "QuandImport"),
            new ExportColumn("Type entité", typeof(MouvementLineViewModel), "TypeEntite"),
            new ExportColumn("039", typeof(MouvementLineViewModel), "N039"),
        };
        #endregion
    }
}
