/*
 * Generic base for search screens that own a query view model and run, reset, save and load it
 * through commands built on first read. The constructor stores the query and a saved-query type
 * byte, expands the query panel and shows the list tab. Search collapses the panel, shows the list
 * tab and hands off to the subclass's InternalSearch. Saved queries go through the
 * SavedQueriesViewModel instance and are keyed by the type byte. Loading one replaces the query
 * and searches at once.
 */
#region Using Directives

using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility.ViewModels.Commands;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public abstract class AccessViewModel<TQueryViewModel, TQuery> : AccessViewModel
		where TQueryViewModel : ICommonQueryViewModelBase<TQuery>
		where TQuery : IQueryBase
	{
		#region SaveQuery Command

		private ICommand m_SaveQueryCommand;
		public ICommand SaveQueryCommand
		{
			get
			{
				if (m_SaveQueryCommand == null)
				{
					m_SaveQueryCommand = new DelegateCommand(
						SaveQuery,
						CanSave);
				}
				return m_SaveQueryCommand;
			}
		}

		private ICommand m_LoadQueryCommand;
		public ICommand LoadQueryCommand
		{
			get
			{
				if (m_LoadQueryCommand == null)
				{
					m_LoadQueryCommand = new DelegateCommand(
						LoadQuery,
						CanLoad);
				}
				return m_LoadQueryCommand;
			}
		}

		private ICommand m_ReinitCommand;
		public ICommand ReinitCommand
		{
			get
			{
				if (m_ReinitCommand == null)
				{
					m_ReinitCommand = new DelegateCommand(
						Reinit);
				}
				return m_ReinitCommand;
			}
		}

		private ICommand m_SearchCommand;
		public ICommand SearchCommand
		{
			get
			{
				if (m_SearchCommand == null)
				{
					m_SearchCommand = new DelegateCommand(
						Search,
						CanSearch);
				}
				return m_SearchCommand;
			}
		}
		#endregion

		private readonly TQueryViewModel m_Query;
		/// <summary>
		/// Type identifier passed to the saved-query store on save and load, and compared with a
		/// saved query's IdType in IsMatch.
		/// </summary>
		private readonly byte m_IdTypeRequeteSauvee;

		protected AccessViewModel(byte idTypeRequeteSauvee, TQueryViewModel query)
		{
			m_Query = query;
			m_IdTypeRequeteSauvee = idTypeRequeteSauvee;

			IsQueryExpanded = true;
			Tabs.SelectedTab = TabList;
		}

		public TQueryViewModel Query
		{
			get
			{
				return m_Query;
			}
		}

		public override void LoadQuery(SavedQueryViewModel savedQueryViewModel)
		{
			// The cast throws InvalidCastException if the saved payload is not a TQuery.
			var query = (TQuery)savedQueryViewModel.Load();
			Query.Reinit(query);
			Query.QueryName = savedQueryViewModel.QueryName;
			Search();
		}

		/// <summary>
		/// True only for a SavedQueryViewModel whose model type equals this screen's type byte and
		/// whose name equals the current query name; any other argument, including null, gives
		/// false.
		/// </summary>
		public override bool IsMatch(object argument)
		{
			if (argument is SavedQueryViewModel)
			{
				var sqinfo = (SavedQueryViewModel)argument;
				if (sqinfo.Model.IdType == m_IdTypeRequeteSauvee)
				{
					return (sqinfo.QueryName == Query.QueryName);
				}
				return false;
			}
			return false;
		}

		protected virtual void Reinit()
		{
			Query.Reinit();
		}

		protected virtual bool CanSearch()
		{
			return true;
		}

		protected void Search()
		{
			Query.ReEvaluateStatusProperties();
			IsQueryExpanded = false;
			Tabs.SelectedTab = TabList; // just in case Search was called from elsewhere
			InternalSearch();
		}

		protected abstract void InternalSearch();

		protected virtual bool CanSave()
		{
			return Query.HasValue;
		}

		protected void SaveQuery()
		{
			string queryName;
			// The name is recorded only when the store reports success; otherwise the query keeps
			// its previous name.
			if (SavedQueriesViewModel.Instance.SaveQuery(m_IdTypeRequeteSauvee, Query.RealSearchExpressionText, Query.Model, out queryName))
			{
				Query.QueryName = queryName;
			}
		}

		protected virtual bool CanLoad()
		{
			return true;
		}

		protected void LoadQuery()
		{
			// A null result leaves the current query untouched, and no search runs.
			var sq = SavedQueriesViewModel.Instance.LoadQuery(m_IdTypeRequeteSauvee);
			if (sq != null)
			{
				LoadQuery(sq);
			}
		}

		protected void Ventilateur_Ventilated(object query)
		{
			Query.Changed = true;
			InvalidateSelectedFiche();
		}

		protected void List_OpenLink(DataContracts.Data.EntiteReferenceLibelle erl)
		{
			Tabs.SelectedTab = TabFiche;
		}

		protected virtual void InvalidateSelectedFiche()
		{
		}
	}
}
