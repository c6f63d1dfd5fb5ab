/*
 * Holds the filters of the supplier import search: file number, external id, supplier and import
 * date range, writing each edit straight into the underlying query. The constructor calls the flux
 * service once, synchronously, to learn which suppliers have imports, then builds two checked
 * supplier collections over the query's supplier ids and sets the import window to yesterday
 * through tomorrow. ReinitInternal restores those defaults, the overload copies a saved query in,
 * and GetSearchExpressionText and HasValueInternal describe the current filters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;

using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Constants.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
  public class FluxAutoSocieteQueryViewModel : CommonQueryViewModel<FluxAutoSocieteQuery>
  {
    #region Fields / Constructors

    private bool m_IsFichierTextBoxFocused;
    private string m_Fichier;
    public FluxAutoSocieteQueryViewModel(FluxAutoSocieteQuery query)
      : base(query, false)
    {
      EnterCommand = new DelegateCommand(this.Enter);
      List<int> list;
      using (var sh = ServiceFactory.CreateService<IFluxAutoGestionService>())
      {
        // Ids of suppliers known to the flux service; both supplier lists below are limited to
        // these.
        list = sh.Proxy.GetFluxAutoGestionFournisseurInfos().Select(x => x.IdFournisseur).ToList();
      }
      // Offers only suppliers flagged ONIX that also appear in the service list.
      FournisseurCollection = new CheckedIdCollectionViewModel<Fournisseur>(m_Query.FournisseurCollection,
          InstanceData.Instance.Systeme.Fournisseur.List.Where(fil => fil.ONIX && list.Contains((int)fil.Id)).Select(fil => IdLibelle.New(fil.Id, fil.Libelle)).ToList(), false) {MaxContentLibelles = Int32.MaxValue};
      IList<IdLibelle<Fournisseur>> listFiltered = new List<IdLibelle<Fournisseur>>();
      Collection<Fournisseur> listProtected = new Collection<Fournisseur>();
      // Without this role listFiltered stays empty, so m_FournisseurCollection offers no choices.
      if (CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti"))
      {
        InstanceData.Instance.Global.FournisseurList.Where(x => list.Contains(x.Id)).ToList().ForEach(Elem => listFiltered.Add(new IdLibelle<Fournisseur>((Fournisseur)Elem.Id, Elem.Libelle)));
      }
      listProtected.Add(Fournisseur.WelnoliaOnix);
      if (query.FournisseurCollection != null)
      {
        m_FournisseurCollection = new CheckedIdCollectionViewModel<Fournisseur>(query.FournisseurCollection,listFiltered,false);
        if(listProtected.Count>0)
        {
          // Checks WelnoliaOnix as the initial supplier in the query's collection.
          m_FournisseurCollection.SetCheckedIds(listProtected);
        }
      }
      // Writes the query directly, so no PropertyChanged is raised; for example, built on the
      // 10th, the window runs from the 9th at midnight to the 11th at midnight.
      query.QuandImport.Min = DateTime.Now.Date.AddDays(-1); //Today - 1
      query.QuandImport.Max = DateTime.Now.Date.AddDays(1); //Today + 1
    }
    #endregion

    #region Properties

    public bool IsFichierTextBoxFocused
    {
      get { return m_IsFichierTextBoxFocused; }
      set
      {
        if (m_IsFichierTextBoxFocused != value)
        {
          m_IsFichierTextBoxFocused = value;
          OnPropertyChanged("IsFichierTextBoxFocused");
        }
      }
    }
    public string Fichier
    {
      get { return m_Fichier; }
      set
      {
        if (value != m_Fichier)
        {
          m_Fichier = value;
          // The text stays as typed while the query keeps the parsed id, so HasValueInternal tests
          // the parsed id, not this text.
          m_Query.IdFichier = FluxAutoFichier.ParseNoCalipse(m_Fichier, true);
          OnPropertyChanged("Fichier");
        }
      }
    }
    public Boolean VisibilityFournisseur
    {
      get
      {
        // Hidden whenever no supplier is checked, whatever the user's roles.
        if (!this.FournisseurCollection.HasValue)
        {
          return false;
        }
        else
        {
          return CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti");
        }
      }
    }

    /// <summary>
    /// No backing field: the value lives on the query itself.
    /// </summary>
    public string IdExterne
    {
      get { return m_Query.IdExterne; }
      set
      {
        if (value != m_Query.IdExterne)
        {
          m_Query.IdExterne = value;
          OnPropertyChanged("IdExterne");
        }
      }
    }
    public CheckedIdCollectionViewModel<Fournisseur> FournisseurCollection { get; private set; }

    public DateTime? MinQuandImport
    {
      get { return m_Query.QuandImport.Min; }
      set
      {
        if (value != m_Query.QuandImport.Min)
        {
          m_Query.QuandImport.Min = value;
          OnPropertyChanged("MinQuandImport");
        }
      }
    }
    public DateTime? MaxQuandImport
    {
      get { return m_Query.QuandImport.Max; }
      set
      {
        if (value != m_Query.QuandImport.Max)
        {
          m_Query.QuandImport.Max = value;
          OnPropertyChanged("MaxQuandImport");
        }
      }
    }
    #endregion

    #region Commands

    public ICommand EnterCommand { get; private set; }

    #endregion

    #region Properties

    /// <summary>
    /// Gets / sets the RequestSearch action (called when the Enter key is pressed).
    /// </summary>
    public Action RequestSearch { get; set; }

    #endregion

    #region Actions

    /// <summary>
    /// Does nothing when no RequestSearch handler has been set.
    /// </summary>
    private void Enter()
    {
      if (this.RequestSearch != null)
      {
        this.RequestSearch.Invoke();
      }
    }
    #endregion

    #region Query description and Serialization

    protected override void GetSearchExpressionText(StringBuilder sb)
    {
      SearchExpressionUtils.AddNameValueIf(sb, "Fichier", Fichier);
      SearchExpressionUtils.AddNameValueIf(sb, "IdExterne", IdExterne);
      // Reads m_FournisseurCollection, not FournisseurCollection, and passes an empty string when
      // it is null or has nothing checked.
      SearchExpressionUtils.AddNameValueIf(sb, "Fournisseur ",
        m_FournisseurCollection == null || !m_FournisseurCollection.HasValue ? string.Empty : m_FournisseurCollection.Content.ToString());
      SearchExpressionUtils.AddNameDateRangeIf(sb, "Date entrée/saisie", this.MinQuandImport, this.MaxQuandImport);
    }

    protected override bool HasValueInternal
    {
      get
      {
        // After ReinitInternal both import dates are set, so this returns true even with no other
        // filter.
        return m_Query.IdFichier.HasValue ||
               FournisseurCollection.HasValue ||
               MinQuandImport.HasValue ||
               MaxQuandImport.HasValue ||
               !string.IsNullOrEmpty(IdExterne);
      }
    }
    public CheckedIdCollectionViewModel<Fournisseur> m_FournisseurCollection { get; private set; }

    protected override void ReinitInternal()
    {
      Fichier = string.Empty;
      FournisseurCollection.Clear();
      // Both collections wrap the query's supplier ids: the second one is cleared before the
      // default is checked, as clearing it after would remove the default too.
      m_FournisseurCollection.Clear();
      // Same window as the constructor, but set through the properties so the bound view is
      // notified.
      MinQuandImport = DateTime.Now.Date.AddDays(-1); //Today - 1
      MaxQuandImport = DateTime.Now.Date.AddDays(1); //Today + 1    
      IdExterne = string.Empty;

      // The reset checks Fournisseur.Welnolia, whereas the constructor checks
      // Fournisseur.WelnoliaOnix.
      Collection<Fournisseur> TheWelnoliaCollection = new Collection<Fournisseur>();
      TheWelnoliaCollection.Add(Fournisseur.Welnolia);
      this.FournisseurCollection.SetCheckedIds(TheWelnoliaCollection);

    }

    protected override void ReinitInternal(FluxAutoSocieteQuery query)
    {
      // Copies the saved supplier ids into the collection's id set rather than replacing the
      // collection object.
      CollectionUtils.AssignTo(query.FournisseurCollection, FournisseurCollection.IdCollection);
      MinQuandImport = query.QuandImport.Min;
      MaxQuandImport = query.QuandImport.Max;
      // Goes through the Fichier setter, so m_Query.IdFichier is parsed back from this text rather
      // than copied from query.IdFichier.
      Fichier = FluxAutoFichier.NoCalipseIf(query.IdFichier);
      IdExterne = query.IdExterne;
    }
    #endregion
  }
}
