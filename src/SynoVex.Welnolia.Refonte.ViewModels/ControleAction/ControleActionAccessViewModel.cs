/*
 * Drives the Contrôle/Action search screen, which has a paged result list and a tree of facet
 * counts. A search clears the facet tree and runs the current query model. LoadAndVentilate then
 * fetches the first page and the facet counts in one service call, and Load fetches later pages.
 * The facet view model keeps a drill-down path. Apply narrows a copy of the query to each node on
 * that path, and Reload rebuilds the tree as a chain of the path's nodes with the four facet
 * groups under it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ControleAction;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.WCF;
using WelnoliaUtility;
using System.IO;
using System.Configuration;

namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction
{
    public class ControleActionAccessViewModel : AccessViewModel<CAQueryViewModel, ControleActionQuery>
    {
        #region ListLine
        public class CALineViewModel : CommonLineViewModel<ControleActionListData>
        {
            /// <summary>
            /// Shared placeholder for rows whose data is null; every property compares Content to
            /// it by reference and returns null for such rows.
            /// </summary>
            private static readonly ControleActionListData m_Deleted = new ControleActionListData(0, "Supprimé");

            private CALineViewModel(int index, System.Windows.Input.ICommand openLinkCommand, ControleActionListData data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {
            }

            /// <summary>
            /// Only reached through Create with null data, so a placeholder row has no open-link
            /// command and no row details.
            /// </summary>
            private CALineViewModel(int index)
                : base(index, null, m_Deleted, null)
            {
            }

            public string Type
            {
                // Labels are resolved from the shared InstanceData cache by id, not read from the
                // row data.
                get { return Content == m_Deleted ? null : ClientLayer.InstanceData.Instance.ControleAction.TypeControleAction.GetLibelle(Content.IdType); }
            }

            public string Emetteur
            {
                get { return Content == m_Deleted ? null : ClientLayer.InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(Content.IdEmetteur); }
            }

            public DateTime? DateCreation
            {
                get { return Content == m_Deleted ? null : Content.DateCreation; }
            }

            public DateTime? DateResolution
            {
                get { return Content == m_Deleted ? null : Content.DateResolution; }
            }

            public string UtilisateurResponsable
            {
                // A null responsible-user id is passed to the lookup as 0 instead of being
                // short-circuited.
                get { return Content == m_Deleted ? null : ClientLayer.InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(Content.IdUtilisateurResponsable ?? 0); }
            }

            public string PoleSaisie
            {
                get
                {
                    // The null test must come before the cast, because casting a null Nullable to
                    // short would throw.
                    return Content == m_Deleted || Content.IdPoleSaisie == null
                        ? null
                        : ClientLayer.InstanceData.Instance.Lot.GetPole((short)Content.IdPoleSaisie);
                }
            }

            public static CALineViewModel Create(int index, System.Windows.Input.ICommand openLinkCommand, ControleActionListData data)
            {
                // Factory given to the list base; null data produces a placeholder line in place
                // of an exception.
                return data == null ? new CALineViewModel(index) : new CALineViewModel(index, openLinkCommand, data);
            }

            /// <summary>
            /// Builds a full CAViewModel from the row data just to expose its Details object for
            /// the expanded row.
            /// </summary>
            private static object GetRowDetails(ControleActionListData data)
            {
                var canw = new CAViewModel(data);
                return canw.Details;
            }
        }
        #endregion

        #region ListviewModel

        public class CAListViewModel : CommonVirtualListViewModel<ControleActionQuery, CALineViewModel, ControleActionListData, ControleActionOrderBy>
        {
            public CAListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
                : base(CALineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
            {
                // Default order is newest creation date first, until the user sorts otherwise.
                Sort = m_DefaultSort;
                AddDetailsColumn();
                AddCheckColumn();

                m_ColumnDefinitions.AddRange(new[]
				{ 
					new ColumnDefinition {ResourceKey="ControleActionColumn.Libelle", Name="Libelle", IsVisible=true, CanBeInvisible=false},
					new ColumnDefinition {ResourceKey="ControleActionColumn.Type", Name="Type", IsVisible=true, CanBeInvisible=false},
					new ColumnDefinition {ResourceKey="ControleActionColumn.Emetteur", Name="Emetteur", IsVisible=true, CanBeInvisible=true},
					new ColumnDefinition {ResourceKey="ControleActionColumn.DateCreation", Name="Création", IsVisible=true, CanBeInvisible=true},
					new ColumnDefinition {ResourceKey="ControleActionColumn.DateResolution", Name="Résolution", IsVisible=true, CanBeInvisible=true},
					new ColumnDefinition {ResourceKey="ControleActionColumn.UtilisateurResponsable", Name="Responsable", IsVisible=true, CanBeInvisible=true},
					new ColumnDefinition {ResourceKey="ControleActionColumn.PoleSaisie", Name="PoleSaisie", IsVisible=true, CanBeInvisible=true}
				});

                // Freezes two columns, or three when IsSingleChecked has a value.
                m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked.HasValue ? 1 : 0);
            }

            /// <summary>
            /// Uses cache blocks of 100 items.
            /// </summary>
            public CAListViewModel(bool? isSingleSelect)
                : this(isSingleSelect, 100)
            {
            }
			/// <summary>
			/// Fetches one page of count rows from startIndex with the list's current Sort; any
			/// failure is shown to the user and null is returned.
			/// </summary>
			protected override ResultList<ControleActionListData> Load(ControleActionQuery query, int startIndex, int count)
			{
				try
				{
					using (var service = ServiceFactory.CreateService<IControleActionService>())
					{
						return service.Proxy.Search(query, Sort, startIndex, count);
					}
				}
				catch (QueryParserException queryParserException)
				{
					UIVisualizerService.InvokeError(queryParserException);
				}
				catch (Exception ex)
				{
					ExceptionDialogViewModel.ShowDialog(ex);
				}

				return null;
			}
			/// <summary>
			/// Static and shared by all lists; it is assigned to Sort in the constructor.
			/// </summary>
			private static readonly SortParam<ControleActionOrderBy>[] m_DefaultSort = { new SortParam<ControleActionOrderBy> { Sort = ControleActionOrderBy.DateCreation, Descending = true } };
        }		
		#endregion

		#region Ventilator

		/// <summary>
		/// CA <see cref="ListWithVentilateurViewModel{Q,LVM,LM,E,SQO,V,VVM}"/>
		/// </summary>
		public class ControleActionListWithVentilator : ListWithVentilateurViewModel<ControleActionQuery, CAListViewModel, CALineViewModel, ControleActionListData, ControleActionOrderBy, ControleActionVentilator, ControleActionVentilateurViewModel>
		{
			/// <summary>
			/// The list is built with isSingleSelect false and 100-item blocks, and the facet view
			/// model receives the same query.
			/// </summary>
			public ControleActionListWithVentilator(ControleActionQuery queryModel)
				: base(new CAListViewModel(false), new ControleActionVentilateurViewModel(queryModel))
			{
			}
			/// <summary>
			/// Returns the first page and the facet counts together; page size follows the list's
			/// cache block size, and facet values come ordered by label.
			/// </summary>
			protected override VentilatedResultList<ControleActionListData, ControleActionVentilator> LoadAndVentilate(ControleActionQuery query, int startIndex)
			{
				string path = "Controles-Actions/Liste C/A";
				// Trace settings come from the app config, and a missing key becomes an empty
				// string; path labels the trace with the screen's menu location.
				TraceIt t = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this,System.Reflection.MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", path);
				t.BeginTrace();

				VentilatedResultList<ControleActionListData, ControleActionVentilator> result;

				using (var service = ServiceFactory.CreateService<IControleActionService>())
				{
					result = service.Proxy.SearchAndVentilate(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, VentilateOrderBy.Label);
				}

				t.EndTrace();
				return result;
			}
		}
		#endregion

		private readonly ControleActionListWithVentilator m_ListWithVentilateur;

		public ControleActionAccessViewModel(bool triggerSearch)
			: base(14, new CAQueryViewModel(new ControleActionQuery()))
		{
			Title = "Contrôle/Action";

            // The list and the facet view model share Query.Model, so each new search reads the
            // latest user criteria.
            m_ListWithVentilateur = new ControleActionListWithVentilator(Query.Model);

            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;

			var resultList = new CAResultListViewModel(m_ListWithVentilateur);
			// After any change to result content, the user lists in the query panel are refreshed
			// and the visible list reloads.
			resultList.ContentChanged += new Action(ResultList_ContentChanged);
			SetTab(0, resultList);

			// When triggerSearch is false, nothing loads until the user searches; the query panel
			// opens either way.
			if (triggerSearch)
			{
				Search();
			}

			IsQueryExpanded = true;
		}

		private void ResultList_ContentChanged()
		{
			Query.RefreshUserListsAsync();
			m_ListWithVentilateur.List.RefreshList();
		}

		/// <summary>
		/// Matches only an exact Type equal to this instance's runtime type; a base or derived type
		/// never matches.
		/// </summary>
		public override bool IsMatch(object argument)
		{
			var t = argument as Type;
			return (t != null) && (t == GetType());
		}

		protected override void InternalSearch()
		{
			// The facet tree is cleared before the new search, so it is rebuilt only from the
			// fresh search's results.
			m_ListWithVentilateur.Ventilateur.Clear();
		 	m_ListWithVentilateur.Search(Query.Model);
		}
	}

	public class ControleActionVentilateurViewModel : VentilateurViewModel<VentilationType, ControleActionQuery, ControleActionVentilator>
	{

		public ControleActionVentilateurViewModel(ControleActionQuery query)
			: base(query)
		{
		}
		/// <summary>
		/// Copies caQuery, then for each path node replaces the matching criterion with that node's
		/// single value. For example, the path [IdType 3, Bloquant true] gives IdType = {3} and
		/// Bloquant = true. Any other ventilation type throws.
		/// </summary>
		public override ControleActionQuery Apply(ControleActionQuery caQuery)
		{
			ControleActionQuery caq = new ControleActionQuery(caQuery);

			foreach (var vcn in m_Path)
			{
				switch (vcn.VentilationType)
				{
					case VentilationType.IdType:
						caq.IdType.Clear();
						caq.IdType.Add((short)vcn.Id);
						break;
					case VentilationType.Priorite:
						caq.Priorite.Clear();
						caq.Priorite.Add((byte)vcn.Id);
						break;
					case VentilationType.Bloquant:
						// Node ids are untyped, so each case casts to the type its criterion
						// expects.
						caq.Bloquant = (bool)vcn.Id;
						break;
					case VentilationType.IdPoleSaisie:
						caq.IdPoleSaisie.Clear();
						caq.IdPoleSaisie.Add((short)vcn.Id);
						break;
					default:
						throw new Exception(string.Format("Unknown ventilationtype {0} {1}", vcn.VentilationType, vcn.Id));
				}
			}

			return caq;
		}
		/// <summary>
		/// With an empty path, rootChildren is returned unchanged. Otherwise it adds a "Liste
		/// complète" node at PathIndex 0 and nests each path node under the previous one. A
		/// two-node path therefore yields indices 0, 1 and 2. The deepest node's children are
		/// returned so that new facet groups hang under it.
		/// </summary>
		private ICollection<VentilateurViewModel.VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurViewModel.VentilateurNodeBase> rootChildren)
		{
			if (m_Path.Count == 0)
			{
				return rootChildren;
			}

			var instanceData = InstanceData.Instance;
			int pathIndex = 0;

			var canvn = new VentilateurNode<VentilationType>(this.m_Command)
			{
				Text = "Liste complète",
				IsExpanded = true,
				PathIndex = pathIndex++
			};
			rootChildren.Add(canvn);

			foreach (var vntn in m_Path)
			{
				var canvntn = new VentilateurNode<VentilationType>(this.m_Command)
				{
					NodeId = vntn,
					IsExpanded = true,
					PathIndex = pathIndex++
				};
				
				switch (vntn.VentilationType)
				{
					case VentilationType.IdType:
						canvntn.Text = string.Format("Type: {0}", instanceData.ControleAction.TypeControleAction.GetLibelle((short)vntn.Id));
						break;
					case VentilationType.Priorite:
						canvntn.Text = string.Format("Priorité: {0}", (byte)vntn.Id);
						break;
					case VentilationType.Bloquant:
						canvntn.Text = (bool)vntn.Id ? "Bloquant" : "Non bloquant";
						break;
					case VentilationType.IdPoleSaisie:
						canvntn.Text = string.Format("Pole saisie: {0}", instanceData.Lot.GetPole((short)vntn.Id));
						break;
					default:
						throw new Exception(string.Format("Unknown ventilationtype {0} {1}", vntn.VentilationType, vntn.Id));

				}

				// Nodes are nested, not siblings, so the tree reads as a breadcrumb of the
				// drill-down.
				canvn.Children.Add(canvntn);
				canvn = canvntn;
			}

			return canvn.Children;
		}

		/// <summary>
		/// Always clears Items first; a null ventilator leaves the tree empty.
		/// </summary>
		public override void Reload(ControleActionVentilator ventilator)
		{
			ICollection<VentilateurViewModel.VentilateurNodeBase> rootChildren = Items;
			rootChildren.Clear();

			if (ventilator == null)
				return;

			rootChildren = AddExistingVentilationPath(rootChildren);

			var instanceData = InstanceData.Instance;

			// Each group gets the overall TotalCount, and each entry shows its label followed by
			// its count in parentheses.
			AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdType, ventilator.IdType, "Type", "Types",
				item => string.Format("{0} ({1})", instanceData.ControleAction.TypeControleAction.GetLibelle(item.Id), item.Count));
			AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.Priorite, ventilator.Priorite, "Priorité", "Priorités",
				item => string.Format("{0} ({1})", item.Id, item.Count));
			AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.Bloquant, ventilator.Bloquant, "Bloquant", "Bloquant",
				item => string.Format("{0} ({1})", item.Id ? "Bloquant" : "Non bloquant", item.Count));
			AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdPoleSaisie, ventilator.IdPoleSaisie, "Pole saisie", "Poles saisie",
				item => string.Format("{0} ({1})", instanceData.Lot.GetPole(item.Id), item.Count));
		}
	}
}
