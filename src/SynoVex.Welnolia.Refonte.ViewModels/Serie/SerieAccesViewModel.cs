/*
 * Runs the quick series search screen. It pairs a RapideQueryViewModel with a results list that
 * carries a ventilator panel, and with a fiche view over that same list, placed on the list and
 * fiche tabs. A search clears the selected fiche and the ventilator, then searches with the query
 * model. A refresh clears the ventilator and searches again, and a sort change moves the list back
 * to index 0 and clears the fiche. Each block of results with its ventilation comes from one
 * ISerieService call.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility;
using SynoVex.Utility.WCF;
using WelnoliaUtility;
using System;
using System.Configuration;
using System.Reflection;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie;

public class SerieAccesViewModel : AccessViewModel<RapideQueryViewModel, SerieQuery> {
   readonly SerieListWithVentilator m_ListWithVentilateur;
   readonly FicheListViewModel m_FicheList;

   public SerieAccesViewModel() : base(Constants.Systeme.TypeRequeteSauvee.Serie, new RapideQueryViewModel()) {
      this.Title = "Série - Rapide";

      this.m_ListWithVentilateur = new SerieListWithVentilator(this.Query.Model);
      this.m_ListWithVentilateur.List.OpenLink += List_OpenLink;
      this.m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
      this.m_FicheList = new SerieFicheListViewModel(this.m_ListWithVentilateur.List);
      this.SetTab(TabList, this.m_ListWithVentilateur);
      this.SetTab(TabFiche, this.m_FicheList);

      this.m_ListWithVentilateur.List.PropertyChanged += List_PropertyChanged;
   }

   void List_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
      if (e.PropertyName == nameof(this.m_ListWithVentilateur.List.Sort)) {
         this.m_ListWithVentilateur.List.SelectedIndex = 0;
         this.InvalidateSelectedFiche();
      }
   }

   protected override void InternalSearch() {
      // Invalidated first, so the fiche view does not keep a fiche from the previous results.
      this.InvalidateSelectedFiche();
      this.m_ListWithVentilateur.Ventilateur.Clear();
      this.m_ListWithVentilateur.Search(this.Query.Model);
   }

   protected override void InvalidateSelectedFiche() {
      this.m_FicheList.SelectedFiche = null;
   }

   public class SerieListWithVentilator : ListWithVentilateurViewModel<SerieQuery, SerieListViewModel, SerieListViewModel.SerieLineViewModel, SerieListData, SerieOrderBy, SerieVentilator, SerieVentilateurViewModel> {
      readonly SerieQuery m_QueryModel;

      public SerieListWithVentilator(global::SynoVex.Welnolia.Refonte.Search.Serie.SerieQuery queryModel) : base(new SerieListViewModel(true, false, true), new SerieVentilateurViewModel(queryModel)) {
         this.m_QueryModel = queryModel;
         this.List.Refreshing += List_Refreshing;
      }

      /// <summary>
      /// Handles a list refresh by redoing the search with the query model captured at
      /// construction, and returns true every time.
      /// </summary>
      bool List_Refreshing() {
         this.Ventilateur.Clear();
         this.Search(this.m_QueryModel);
         return true;
      }

      protected override VentilatedResultList<SerieListData, SerieVentilator> LoadAndVentilate(SerieQuery query, int startIndex) {
         const string logFolderName = @"Serie/AccesRapide/Rechercher";
         // Tracing takes its settings from the TraceLog and TraceLogPath app settings, falling
         // back to empty strings when they are missing.
         var traceIt = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", logFolderName);
         traceIt.BeginTrace();
         VentilatedResultList<SerieListData, SerieVentilator> results;
         using (var serviceContainer = ServiceFactory.CreateService<ISerieService>()) {
            // Fetches one cache block starting at startIndex in the list's current sort, with the
            // ventilation ordered by count. The service container is disposed as soon as the call
            // returns.
            results = serviceContainer.Proxy.SearchAndVentilate(query, this.List.Sort, startIndex, this.List.List.NumItemsPerCacheBlock, VentilateOrderBy.Count);
         }
         traceIt.EndTrace();
         return results;
      }
   }

   class SerieFicheListViewModel : FicheListViewModel {
      public SerieFicheListViewModel(CommonListViewModel resultList) : base(resultList) { }

      public override string PagerPrefix => "Séries";

      protected override object GetSelectedFiche(int selectedFicheIndex) {
         var serieLineViewModel = ((SerieListViewModel) this.m_ResultList)[selectedFicheIndex - 1];
         return serieLineViewModel?.EntiteReference.GetHeaderedSynthese();
      }
   }
}
