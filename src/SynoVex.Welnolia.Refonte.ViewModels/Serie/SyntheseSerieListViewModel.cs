/*
 * Shows a short summary of the series matching SerieQuery and, on demand, the full result list.
 * GenerateSummaryList runs a synchronous, capped search and keeps its first MaxItemsInSummaryList
 * lines. StartFullSearch loads the complete list once, on a BackgroundWorker; it is triggered by
 * reading SerieList or by switching ShowCompleteList on. TotalCount comes from whichever search
 * ran last and drives IsLargeList.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie{
	public class SyntheseSerieListViewModel : ViewModelBase{
		private const int MaxItemsInSummaryList = 10;
		private readonly SerieListViewModel m_SerieList;
		private bool m_ShowCompleteList;
		private readonly ObservableCollection<CommonLineViewModel<SerieListData>> m_SummaryList;
		private ICommand m_ToggleCompleteListCommand;
		private bool m_SearchComplete;
		private bool m_IsSearching;
		private int m_TotalCount;
		private string m_Heading;
		public SyntheseSerieListViewModel(CommonListViewModel.OpenLinkDelegate openLink){
			m_SummaryList = new ObservableCollection<CommonLineViewModel<SerieListData>>();
			m_SerieList = new SerieListViewModel(false, false,false);
			if(openLink != null)
				m_SerieList.OpenLink += openLink;
			// Starts with an empty query, so callers fill SerieQuery before generating the summary
			// or starting a search.
			SerieQuery = new Search.Serie.SerieQuery();
			Heading = "Séries";
		}
		public Search.Serie.SerieQuery SerieQuery{get;private set;}
		public void GenerateSummaryList(){
			// Uses its own capped list rather than m_SerieList, so building the summary leaves the
			// full list untouched.
			var serieList = new SerieListViewModel(false, false, MaxItemsInSummaryList,false);
			ResultList<SerieListData> resultList = serieList.Load(SerieQuery);
			TotalCount = resultList.TotalCount;
			serieList.Refresh(SerieQuery, resultList);
			CopyToSummaryList(MaxItemsInSummaryList, serieList);
		}
		private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e){
			e.Result = m_SerieList.Load(SerieQuery);
		}
		private void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
			IsSearching = false;
			// Set even on error or cancellation, so StartFullSearch does nothing afterwards for
			// this instance.
			m_SearchComplete = true;
			// Lets WPF re-evaluate each command's CanExecute now that the search state has
			// changed.
			CommandManager.InvalidateRequerySuggested();
			if(e.Error != null || e.Cancelled){
				if(e.Error != null)
					UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
				else
					UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
				m_SerieList.Refresh(null, null);
				TotalCount = 0;
				return;
			}
			var resultList = (ResultList<SerieListData>)e.Result;
			m_SerieList.Refresh(SerieQuery, resultList);
			TotalCount = resultList.TotalCount;
			// If ShowCompleteList was switched on before the search finished, the full list is
			// copied here once the results arrive.
			if(IsLargeList && ShowCompleteList)
				CopyToSummaryList(int.MaxValue, m_SerieList);
		}
		public bool IsSearching{
			get{return m_IsSearching;}
			set{
				if(value != m_IsSearching){
					m_IsSearching = value;
					OnPropertyChanged("IsSearching");
				}
			}
		}
		public string Heading{
			get{return m_Heading;}
			set{
				if(value != m_Heading){
					m_Heading = value;
					OnPropertyChanged("Heading");
				}
			}
		}
		public int TotalCount{
			get{return m_TotalCount;}
			set{
				if(value != m_TotalCount){
					m_TotalCount = value;
					OnPropertyChanged("TotalCount");
					OnPropertyChanged("IsLargeList");
				}
			}
		}
		public void StartFullSearch(){
			if(!m_SearchComplete && !IsSearching){
				IsSearching = true;
				var bw = new BackgroundWorker();
				bw.DoWork += SearchBackgroundWorker_DoWork;
				bw.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
				bw.RunWorkerAsync();
			}
		}
		public SerieListViewModel SerieList{
			get{
				// The first read starts the background load; later reads do nothing while a search
				// runs or after it has completed.
				StartFullSearch();
				return m_SerieList;
			}
		}
		public bool ShowCompleteList{
			get{return m_ShowCompleteList;}
			set{
				if(value != m_ShowCompleteList){
					m_ShowCompleteList = value;
					OnPropertyChanged("ShowCompleteList");
					// When switched on, loaded results are copied at once, or else the completion
					// handler copies them; when switched off, the capped search is run again
					// rather than trimming the loaded list.
					if(value){
						if(m_SearchComplete)
							CopyToSummaryList(int.MaxValue, m_SerieList);
						else
							StartFullSearch();
					}
					else
						GenerateSummaryList();
				}
			}
		}
		public bool IsLargeList{
			// With the cap of 10, a total of 10 is not large and a total of 11 is.
			get{return TotalCount > MaxItemsInSummaryList;}
		}
		public ObservableCollection<CommonLineViewModel<SerieListData>> SummaryList{
			get{ return m_SummaryList;}
		}
		private void CopyToSummaryList(int maxItems, SerieListViewModel serieList){
			m_SummaryList.Clear();
			if(serieList.List != null){
				int i = 0;
				foreach(var serieItem in serieList.List){
					m_SummaryList.Add(serieItem.Data);
					// The pre-increment counts the item just added, so with maxItems 10 the loop
					// stops after the tenth item; int.MaxValue copies everything.
					if(++i >= maxItems)
						break;
				}
			}
		}
		public ICommand ToggleCompleteListCommand{
			get{
				return m_ToggleCompleteListCommand ?? (m_ToggleCompleteListCommand = new DelegateCommand(delegate{ShowCompleteList = !ShowCompleteList;}));
			}
		}
	}
}
