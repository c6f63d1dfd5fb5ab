/*
 * Paged list of companies, each line carrying one counter cell per month. Load calls the portfolio
 * service's Search with the current sort and stores the returned months (BinDates) in the shared
 * line creator. Lines built afterwards pair month i with count i. UpdateDatagridColumns rebuilds
 * one column per month after the fixed leading columns, each bound to Count[i]. Each counter cell
 * exposes commands that request a PortefeuilleEnregistrementListViewModel panel for its entity,
 * month and kind, enabled only when that count is positive.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Portefeuille;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class PortefeuilleListViewModel : CommonVirtualListViewModel<PortefeuilleQuery, PortefeuilleListViewModel.PortefeuilleLineViewModel, PortefeuilleListData, SocieteOrderBy>
    {
        /// <summary>
        /// Default order: ascending by Libelle.
        /// </summary>
        private static readonly SortParam<SocieteOrderBy>[] m_DefaultSort = { new SortParam<SocieteOrderBy> { Sort = SocieteOrderBy.Libelle, Descending = false } };

        /// <summary>
        /// One cell of the grid: the counts of one entity for one month.
        /// </summary>
        public class PortefeuilleCounterViewModel : ViewModelBase
        {
            private readonly EntiteReferenceLibelle m_IdMarque;
            private readonly PortefeuilleCounters m_Counters;
            private readonly YearMonth m_YearMonth;

            public PortefeuilleCounterViewModel(YearMonth yearMonth, EntiteReferenceLibelle idMarque, PortefeuilleCounters counters)
            {
                m_YearMonth = yearMonth;
                m_Counters = counters;
                m_IdMarque = idMarque;
            }
            public EntiteReferenceLibelle EntiteReferenceLibelle
            {
                get
                {
                    return m_IdMarque;
                }
            }
            public YearMonth YearMonth
            {
                get
                {
                    return m_YearMonth;
                }
            }
            /// <summary>
            /// Counts are read from the counters object on each get.
            /// </summary>
            public int AParaitre
            {
                get { return m_Counters.AParaitre; }
            }
            public int Paru
            {
                get { return m_Counters.Paru; }
            }
            public int AvecImage
            {
                get { return m_Counters.AvecImage; }
            }
            /// <summary>
            /// Passes the key tuple that PortefeuilleEnregistrementListViewModel.IsMatch compares,
            /// together with a factory that builds the panel when invoked.
            /// </summary>
            private static void ShowAParaitre(PortefeuilleCounterViewModel pcvm)
            {
                GlobalCommands.CreateAccessPanelIfCommand.Execute(
                    new GlobalCommands.AccessPanelCreation(
                        Tuple.Create(pcvm.EntiteReferenceLibelle.EntiteReference, pcvm.YearMonth, PortefeuilleEnregistrementListViewModel.Kind.AParaitre), () => new PortefeuilleEnregistrementListViewModel(pcvm.EntiteReferenceLibelle, pcvm.YearMonth, PortefeuilleEnregistrementListViewModel.Kind.AParaitre)));
            }
            private static void ShowParu(PortefeuilleCounterViewModel pcvm)
            {
                GlobalCommands.CreateAccessPanelIfCommand.Execute(
                    new GlobalCommands.AccessPanelCreation(
                        Tuple.Create(pcvm.EntiteReferenceLibelle.EntiteReference, pcvm.YearMonth, PortefeuilleEnregistrementListViewModel.Kind.Paru), () => new PortefeuilleEnregistrementListViewModel(pcvm.EntiteReferenceLibelle, pcvm.YearMonth, PortefeuilleEnregistrementListViewModel.Kind.Paru)));
            }
            private static void ShowAvecImage(PortefeuilleCounterViewModel pcvm)
            {
                GlobalCommands.CreateAccessPanelIfCommand.Execute(
                    new GlobalCommands.AccessPanelCreation(
                        Tuple.Create(pcvm.EntiteReferenceLibelle.EntiteReference, pcvm.YearMonth, PortefeuilleEnregistrementListViewModel.Kind.AvecImage), () => new PortefeuilleEnregistrementListViewModel(pcvm.EntiteReferenceLibelle, pcvm.YearMonth, PortefeuilleEnregistrementListViewModel.Kind.AvecImage)));
            }
            /// <summary>
            /// These commands are static and shared by every cell, and the cell itself is the
            /// command parameter. CanExecute is false for a null cell or a zero count; for example,
            /// Paru = 0 disables ShowParuCommand for that cell.
            /// </summary>
            private static readonly ICommand m_ShowAParaitreCommand = new DelegateCommand<PortefeuilleCounterViewModel>(ShowAParaitre, (item) => item != null && item.AParaitre > 0);
            private static readonly ICommand m_ShowParuCommand = new DelegateCommand<PortefeuilleCounterViewModel>(ShowParu, (item) => item != null && item.Paru > 0);
            private static readonly ICommand m_ShowAvecImageCommand = new DelegateCommand<PortefeuilleCounterViewModel>(ShowAvecImage, (item) => item != null && item.AvecImage > 0);

            public ICommand ShowAParaitreCommand
            {
                get { return m_ShowAParaitreCommand; }
            }
            public ICommand ShowParuCommand
            {
                get { return m_ShowParuCommand; }
            }
            public ICommand ShowAvecImageCommand
            {
                get { return m_ShowAvecImageCommand; }
            }
        }

        public class PortefeuilleLineViewModel : SocieteListViewModel.SocieteLineViewModel<PortefeuilleListData>
        {
            private readonly PortefeuilleCounterViewModel[] m_CountViewModel;
            /// <summary>
            /// data itself serves as the entity reference label of every counter. yearMonth must
            /// have at least data.Count.Length entries, since index i is read for each count.
            /// </summary>
            public PortefeuilleLineViewModel(int index, YearMonth[] yearMonth, PortefeuilleListData data)
                : base(index, null, data)
            {
                m_CountViewModel = new PortefeuilleCounterViewModel[data.Count.Length];
                for (int i = 0; i < data.Count.Length; i++)
                {
                    m_CountViewModel[i] = new PortefeuilleCounterViewModel(yearMonth[i], data, data.Count[i]);
                }
            }
            public PortefeuilleCounterViewModel[] Count
            {
                get
                {
                    return m_CountViewModel;
                }
            }
        }

        /// <summary>
        /// Holds the month bins shared between Load and line creation. CreateLine ignores
        /// openLinkCommand and always uses the current BinDates.
        /// </summary>
        public class PortefeuilleLineCreator
        {
            /// <summary>
            /// Null until the first Load sets it, and overwritten by each later Load.
            /// </summary>
            public YearMonth[] BinDates;


            public PortefeuilleLineViewModel CreateLine(int index, ICommand openLinkCommand, PortefeuilleListData data)
            {
                return new PortefeuilleLineViewModel(index, BinDates, data);
            }
        }

        private readonly PortefeuilleLineCreator m_PortefeuilleLineCreator;
        private readonly int MinFixedColumns;

        public PortefeuilleListViewModel(PortefeuilleLineCreator portefeuilleLineCreator, bool? isSingleSelect)
            : base(portefeuilleLineCreator.CreateLine, isSingleSelect, 10)
        {
            m_PortefeuilleLineCreator = portefeuilleLineCreator;
            Sort = m_DefaultSort;
            AddDetailsColumn();
            AddCheckColumn();
            ColumnDefinitions.Add(SocieteColumn.Libelle);
            // MinFixedColumns is the number of leading columns that month columns follow: 2 when
            // IsSingleChecked has no value, 3 otherwise. It is also the frozen count, so those
            // columns stay in place during horizontal scrolling.
            m_ColumnDefinitions.FrozenColumnCount = MinFixedColumns = 2 + (IsSingleChecked.HasValue ? 1 : 0);
        }

        internal void UpdateDatagridColumns()
        {
            var bins = m_PortefeuilleLineCreator.BinDates;
            // Nothing changes until a Load has supplied BinDates.
            if (bins != null)
            {
                // Keep the bin columns when they already match the required ones
                if (m_ColumnDefinitions.Count == MinFixedColumns + bins.Length)
                {
                    // Up to date only if every month column's Name equals the label of the bin at
                    // the same position. For example, with 3 fixed columns and 12 bins, there must
                    // be 15 columns, and columns 3 to 14 must match bins 0 to 11.
                    bool isUpToDate = true;
                    for (int i = 0; i < bins.Length; i++)
                    {
                        if (m_ColumnDefinitions[MinFixedColumns + i].Name != PortefeuilleColHeaderViewModel.GetLabel(bins[i]))
                        {
                            isUpToDate = false;
                            break;
                        }
                    }
                    if (isUpToDate)
                    {
                        return;
                    }
                }

                // Removes every month column from the end, leaving only the fixed ones.
                while (m_ColumnDefinitions.Count > MinFixedColumns)
                {
                    m_ColumnDefinitions.RemoveAt(m_ColumnDefinitions.Count - 1);
                }

                // ix runs alongside bins, so column ix binds Count[ix], the counter built from
                // BinDates[ix] in PortefeuilleLineViewModel.
                int ix = 0;
                foreach (var bin in bins)
                {
                    m_ColumnDefinitions.Add(
                        new ColumnDefinition
                        {
                            Name =
                                PortefeuilleColHeaderViewModel.GetLabel(bin),
                            Header =
                                new PortefeuilleColHeaderViewModel(bin),
                            BindingPath = string.Format("Count[{0}]", ix),
                            IsVisible = true,
                            CanBeInvisible = false
                        });
                    ix++;
                }
            }
        }

        /// <summary>
        /// Besides returning the page, each fetch replaces the creator's BinDates with the months
        /// returned by the service.
        /// </summary>
        protected override ResultList<PortefeuilleListData> Load(PortefeuilleQuery query, int startIndex, int count)
        {
            using (var serviceHolder = ServiceFactory.CreateService<IPortefeuilleService>())
            {
                var list = serviceHolder.Proxy.Search(query, Sort, startIndex, count);
                m_PortefeuilleLineCreator.BinDates = list.BinDates;
                return list.List;
            }
        }
    }
}
