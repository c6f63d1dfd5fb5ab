using System;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using Data = SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  /// <summary>
  /// ViewModel d'un accès par oeuvre
  /// </summary>
  public class OeuvreAccesViewModel : AccessViewModel<OeuvreQueryViewModel, OeuvreQuery>
  {
    // Les résultat de la recherche, avec mémorisation du de la ventilation
    readonly OeuvreListWithVentilator m_ListWithVentilateur;

    // Liste des fiches
    readonly FicheListViewModel m_FicheList;

    /// <summary>
    /// Constructeur
    /// </summary>
    public OeuvreAccesViewModel() :
      base(11, new OeuvreQueryViewModel(new OeuvreQuery()))
    {
      Title = "Oeuvre - Rapide";
      // The list is built on Query.Model, the same object later passed to Search, so both see the
      // same criteria.
      m_ListWithVentilateur = new OeuvreListWithVentilator(Query.Model);
      m_ListWithVentilateur.List.OpenLink += List_OpenLink;
      m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
      // Tab 0 holds the list with its breakdown, and tab 1 the detail sheets driven by the same
      // result list.
      SetTab(0, m_ListWithVentilateur); // La liste en premier onglet
      m_FicheList = new OeuvreFicheListViewModel(m_ListWithVentilateur.List); // La liste des fiches sera dans le second onglet, et la fiche sera calculée. On surveille la recherche dessus
      SetTab(1, m_FicheList);

      // Si on change le tri, on repasse sur le premier résultat
      m_ListWithVentilateur.List.PropertyChanged += List_PropertyChanged;
    }

    void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A new sort reorders the rows, so the selection returns to the first row and the shown
      // sheet is dropped.
      if (e.PropertyName == "Sort")
      {
        m_ListWithVentilateur.List.SelectedIndex = 0;
        InvalidateSelectedFiche();
      }
    }

    /// <summary>
    /// Recherche
    /// </summary>
    protected override void InternalSearch()
    {
      InvalidateSelectedFiche();
      // The breakdown is cleared before searching so stale counts are not mixed with the new
      // results.
      m_ListWithVentilateur.Ventilateur.Clear();
      m_ListWithVentilateur.Search(Query.Model);
    }

    /// <summary>
    /// La fiche sélectionnée doit être invalidée
    /// </summary>
    protected override void InvalidateSelectedFiche()
    {
      m_FicheList.SelectedFiche = null;
    }

    /// <summary>
    /// Liste d'œuvres utilisant un ventilateur
    /// </summary>
    public class OeuvreListWithVentilator :
      ListWithVentilateurViewModel<OeuvreQuery, OeuvreListViewModel, OeuvreLineViewModel, OeuvreListData, OeuvreOrderBy, OeuvreVentilator, OeuvreVentilateurViewModel>
    {
      OeuvreQuery m_QueryModel;
      public OeuvreListWithVentilator(OeuvreQuery queryModel)
        : base(new OeuvreListViewModel(false, false, true), new OeuvreVentilateurViewModel(queryModel))
      {
        m_QueryModel = queryModel;
        List.Refreshing += List_Refreshing;
      }

      /// <summary>
      /// A list refresh reruns the full search with breakdown on the query given at construction,
      /// then returns true.
      /// </summary>
      bool List_Refreshing()
      {
        Ventilateur.Clear();
        Search(m_QueryModel);
        return true;
      }

      /// <summary>
      /// Charge le résultat
      /// </summary>
      protected override VentilatedResultList<OeuvreListData, OeuvreVentilator> LoadAndVentilate(OeuvreQuery query, int startIndex)
      {
        const string performanceSessionName = "Oeuvre/AccesRapide/Rechercher";
        // A missing trace setting in appSettings becomes an empty string.
        var traceIt = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "",
          this, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "", performanceSessionName);
        traceIt.BeginTrace();
        VentilatedResultList<OeuvreListData, OeuvreVentilator> vl;
        using (var serviceOeuvre = ServiceFactory.CreateService<IOeuvreService>())
        {
          // Loads one cache block of NumItemsPerCacheBlock rows from startIndex, in the list's
          // current sort order.
          vl = serviceOeuvre.Proxy.SearchAndVentilate(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock);
        }
        traceIt.EndTrace();
        return vl;
      }
    }

    /// <summary>
    /// La liste des fiches
    /// </summary>
    class OeuvreFicheListViewModel : FicheListViewModel
    {
      public OeuvreFicheListViewModel(CommonListViewModel resultList) : base(resultList)
      {
      }

      /// <summary>
      /// Préfixe pour les messages du pager
      /// </summary>
      public override string PagerPrefix
      {
        get { return "Oeuvres"; }
      }

      /// <summary>
      /// Retourne la synthèse à utiliser comme fiche pour l'élément indiqué
      /// </summary>
      /// <param name="selectedFicheIndex">Index sélectionné, doit être comme occurence de cet élément</param>
      /// <returns>Fiche ou null</returns>
      protected override object GetSelectedFiche(int selectedFicheIndex)
      {
        // selectedFicheIndex is 1-based while the indexer is 0-based, so index 1 reads row 0.
        OeuvreLineViewModel viewModel = ((OeuvreListViewModel)m_ResultList)[selectedFicheIndex - 1];

        if (viewModel != null)
        {
          return viewModel.EntiteReference.GetHeaderedSynthese();
        }

        return null;
      }
    }

  }
}
