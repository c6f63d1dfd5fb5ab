/*
 * Offers two tabs for attaching a series: one searches for an existing series, the other creates
 * one from scratch. SerieListData and Error are read from whichever tab is selected. Change
 * notifications from both tabs, and changes of the selected tab, all become a single
 * "SerieListData" change, so a binding to that property sees the value of the tab the user is on.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.Search.Serie;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie{
	public class SearchOrCreateNewSerieViewModel : TabbedEditableViewModel{
		private readonly RestrictedSerieLinkSearchViewModel m_SerieLinkSearch;
		private readonly SerieExNihiloViewModel m_ExNihilo;
		public string Title { get; set; }

		public SerieListData SerieListData{
			get{
				// Any tab other than the link search, including no selection, falls back to the
				// creation tab.
				return GetSelectedTab() == m_SerieLinkSearch ? m_SerieLinkSearch.SerieListData : m_ExNihilo.SerieListData;
			}
		}
		public override string Error{
			get{
				if(GetSelectedTab() == m_SerieLinkSearch)      {
					// On the search tab, the only possible error is that no series has been
					// chosen.
					return m_SerieLinkSearch.SerieListData == null ? "Identifiant de la sérié liée obligatoire" : null;
				}
				return m_ExNihilo.Error;
			}
		}
		public SearchOrCreateNewSerieViewModel(IEnumerable<EntiteReferenceLibelle> marques, bool onlyCollection, HashSet<int> idsPropositions){
			m_SerieLinkSearch = new RestrictedSerieLinkSearchViewModel(marques, onlyCollection);
			m_SerieLinkSearch.PropertyChanged += SerieLinkSearch_PropertyChanged;
			m_ExNihilo = new SerieExNihiloViewModel(marques, onlyCollection, idsPropositions);
			m_ExNihilo.PropertyChanged += ExNihilo_PropertyChanged;
			Tabs.Add(m_SerieLinkSearch);
			Tabs.Add(m_ExNihilo);
			// Subscribing to its own event turns a SelectedTab change into a SerieListData change,
			// because the value now comes from the other tab.
			PropertyChanged += SearchOrCreateNewSerie_PropertyChanged;
		}
		private void ExNihilo_PropertyChanged(object sender, PropertyChangedEventArgs e){
			if(e.PropertyName == "SerieListData") OnPropertyChanged("SerieListData");
		}
		private void SearchOrCreateNewSerie_PropertyChanged(object sender, PropertyChangedEventArgs e){
			if(e.PropertyName == "SelectedTab") OnPropertyChanged("SerieListData");
		}
		private void SerieLinkSearch_PropertyChanged(object sender, PropertyChangedEventArgs e){
			if(e.PropertyName == "SerieListData") OnPropertyChanged("SerieListData");
		}
	}
}
