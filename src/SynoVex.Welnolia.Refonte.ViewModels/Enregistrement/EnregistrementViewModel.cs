/*
 * Holds one cached view model per record id. It loads the record's header from the enregistrement
 * service and derives banner strings and icon flags from it. Section view models are built lazily
 * from that header or from the record's detail data. Instances come from FindOrCreate through a
 * shared cache, and every FindOrCreate reloads with detail data. Reload fetches the header, then
 * runs UpdateDerivedProperties, then queues refreshes of three named extra windows on the
 * application dispatcher. A deleted state, entered when a fetch returns null or through the static
 * Delete, clears the loaded data and section models, and from then on most getters return empty
 * values or false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer;
using InstanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Blob;
using SynoVex.Welnolia.Refonte.ViewModels.ImportONIX;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
  public class EnregistrementViewModel : ViewModelBase, IReloadable
  {
    /// <summary>
    /// Id given at construction and used for every service fetch; section models prefer
    /// Data.IdEnregistrement once a header is loaded.
    /// </summary>
    internal readonly int m_IdIsu;
    IsuHeaderData m_Data;
    IsuData m_IsuData;
    /// <summary>
    /// Set to true at the start of each Reload and cleared only when Reload received detail data or
    /// EnsureIsuDataClean has refetched it.
    /// </summary>
    bool m_IsuDataDirty;
    ElementsDeCouvertureViewModel m_ElementsDeCouverture;
    /// <summary>
    /// Every instance passes these same constant names to GetNamedWindow, one name for each kind of
    /// extra window.
    /// </summary>
    private const string s_CouvertureEnregistrementWindowName = "CouvertureEnregistrementWindow";
    private const string s_ONIXEnregistrementWindowName = "ONIXEnregistrementWindow";
    private const string s_FeuilletageEnregistrementWindowName = "FeuilletageEnregistrementWindow";

    public ICommand ShowInExtraWindowCommand { get; private set; }
    public ICommand ShowONIXInExtraWindowCommand { get; private set; }
    public ICommand ShowFeuilletageInExtraWindowCommand { get; private set; }
    public PaginatingImageBlobViewModel ImagetteCouvertureViewModel { get; private set; }
    public IList<PaginatingImageBlobViewModel> ImagetteCouvertureViewModelList { get; private set; }

    /// <summary>
    /// Marks a cached instance deleted if the cache holds one for this record id; it never creates
    /// or reloads an instance.
    /// </summary>
    public static void Delete(int id)
    {
      EnregistrementViewModel vm = FindOrNull(EntiteReference.NewForEnregistrement(id));
      if (vm != null)
      {
        vm.IsDeleted = true;
      }
    }

    /// <summary>
    /// Private, so instances are made only by the cache factory in FindOrCreate. The two child
    /// models start without an id; UpdateDerivedProperties sets their ids from the header and
    /// deletion clears them.
    /// </summary>
    EnregistrementViewModel(int idIsu)
    {
      m_IdIsu = idIsu;
      m_DisponibiliteVM = new DisponibiliteViewModel(null);
      m_FormatFichierVM = new FormatFichierViewModel(null);
      ShowInExtraWindowCommand = new DelegateCommand(ShowInExtraWindow, CanShowInExtraWindow);
      ShowONIXInExtraWindowCommand = new DelegateCommand(ShowONIXInExtraWindow, CanShowONIXInExtraWindow);
      ShowFeuilletageInExtraWindowCommand = new DelegateCommand(ShowFeuilletageInExtraWindow, CanShowFeuilletageInExtraWindow);
    }

    /// <summary>
    /// True only when a header is loaded and it lists at least one cover image.
    /// </summary>
    private bool CanShowInExtraWindow()
    {
      return m_Data != null && m_Data.ImageCouvertureList != null && m_Data.ImageCouvertureList.Count != 0;
    }

    private bool CanShowONIXInExtraWindow()
    {
      return m_Data != null && m_Data.HasONIX;
    }

    private bool CanShowFeuilletageInExtraWindow()
    {
      return m_Data != null && m_Data.HasFeuilletage;
    }

    private void ShowInExtraWindow()
    {
      ShowInExtraWindow(true);
    }

    /// <summary>
    /// With create true a window of type "WindowView" is requested; with false null is passed as
    /// the type.
    /// </summary>
    private void ShowInExtraWindow(bool create)
    {
      string makeCreatedWindowType = create ? "WindowView" : null;
      WindowViewModel win = UIVisualizerService.GetNamedWindow(s_CouvertureEnregistrementWindowName, makeCreatedWindowType);
      if (win == null || m_Data == null)
        return;

      // Used only when the window exists; an open window is left as it is while no header is
      // loaded, as after a deletion or a failed first load reached from Reload.
      win.Title = m_Data.NoCalipse + ": " + m_Data.TitrailleNative;
      if (CanShowInExtraWindow())
      {
        // Shows the first cover image through the full-size blob loader, while the thumbnails
        // built in UpdateDerivedProperties use the imagette loader at the same size.
        win.Content =
          new PaginatingImageBlobViewModel(new ImageBlobModel(m_Data.ImageCouvertureList[0], ImageBlobLoader.DefaultImageBlobLoader),
            755.9055118110236, 755.9055118110236, true);
      }
      else
      {
        win.Content = "Pas d'élément de couverture";
      }
    }

    private void ShowONIXInExtraWindow()
    {
      ShowONIXInExtraWindow(true);
    }

    private void ShowONIXInExtraWindow(bool create)
    {
      string makeCreatedWindowType = create ? "WindowView" : null;
      // The ONIX window is requested at 600 by 600, and its content is the lazily built ONIX
      // property.
      WindowViewModel win = UIVisualizerService.GetNamedWindow(s_ONIXEnregistrementWindowName, makeCreatedWindowType, 600, 600);
      if (win == null || m_Data == null)
        return;

      win.Title = m_Data.NoCalipse + ": " + m_Data.TitrailleNative;
      if (CanShowONIXInExtraWindow())
      {
        win.Content = ONIX;
      }
      else
      {
        win.Content = "Pas de données ONIX";
      }
    }

    private void ShowFeuilletageInExtraWindow()
    {
        ShowFeuilletageInExtraWindow(true);
    }

    private void ShowFeuilletageInExtraWindow(bool create)
    {
        string makeCreatedWindowType = create ? "WindowView" : null;
        // The content is set whether or not the record has a feuilletage, and FeuilletageBrowser
        // builds a new browser around the cached Feuilletage model on every read.
        WindowViewModel win = UIVisualizerService.GetNamedWindow(s_FeuilletageEnregistrementWindowName, makeCreatedWindowType, 1024, 800);
        if (win == null || m_Data == null)
            return;

        win.Title = m_Data.NoCalipse + ": " + m_Data.TitrailleNative;
        win.Content = FeuilletageBrowser;
    }

    /// <summary>
    /// Any change of value, including back to false, drops the header, the detail data and the
    /// section models, clears both child ids and raises a change for every property.
    /// </summary>
    public bool IsDeleted
    {
      get { return m_IsDeleted; }
      private set
      {
        if (value != m_IsDeleted)
        {
          m_IsDeleted = value;

          m_Data = null;
          m_IsuData = null;

          // Leaves the ONIX, Feuilletage and XML export models cached.
          SetAllToNull();

          m_DisponibiliteVM.IdDisponibilite = null;
          m_FormatFichierVM.IdFormatFichier = null;

          OnAllPropertiesChanged();
        }
      }
    }

    /// <summary>
    /// Resetting the Loaded flags together with their models makes the next getter rebuild each
    /// section; the ISBD, cover elements and other-titles list are rebuilt on their next read.
    /// </summary>
    void SetAllToNull()
    {
      m_Indexation = null;
      m_IndexationLoaded = false;
      m_Commercial = null;
      m_CommercialLoaded = false;
      m_Physique = null;
      m_PhysiqueLoaded = false;
      m_ResumeNotes = null;
      m_ResumeNotesLoaded = false;
      m_ElementsDeCouverture = null;
      m_ISBD = null;
      m_AutreTitreConventionnelList = null;
    }

    bool m_IsDeleted;

    public bool LoadError
    {
      get { return m_LoadError; }
      set
      {
        if (value != m_LoadError)
        {
          m_LoadError = value;
          OnPropertyChanged("LoadError");
        }
      }
    }

    bool m_LoadError;

    /// <summary>
    /// Looks up the shared cache only, without creating or reloading.
    /// </summary>
    public static EnregistrementViewModel FindOrNull(EntiteReference entiteReference)
    {
      return EntiteViewModelCache.Instance.FindOrNull<EnregistrementViewModel>(entiteReference);
    }

    /// <summary>
    /// The factory receives the entity reference and builds from its Id; whether the instance is
    /// new or cached, it is reloaded with detail data before being returned.
    /// </summary>
    public static EnregistrementViewModel FindOrCreate(EntiteReference entiteReference, bool cache = true)
    {
      var res = EntiteViewModelCache.Instance.FindOrCreate(entiteReference, er => new EnregistrementViewModel(er.Id), cache);
      res.Reload(true);
      return res;
    }

    /// <summary>
    /// Built once per reset from the header id, or from the constructor id if no header is loaded;
    /// null once deleted.
    /// </summary>
    public ElementsDeCouvertureViewModel ElementsDeCouverture
    {
      get
      {
        if (m_ElementsDeCouverture == null && !m_IsDeleted)
        {
          int idIsu = Data != null ? Data.IdEnregistrement : m_IdIsu;
          m_ElementsDeCouverture = new ElementsDeCouvertureViewModel(idIsu);
        }
        return m_ElementsDeCouverture;
      }
    }

    /// <summary>
    /// Expects a loaded header, since Data is read directly. Only fiche or linked records get a
    /// model; for others it stays null, so each read checks again.
    /// </summary>
    public EnregistrementISBD ISBD
    {
      get
      {
        if (m_ISBD == null && !m_IsDeleted)
        {
          if (Data.IsFiche || Data.IsLinked)
          {
            m_ISBD = new EnregistrementISBD(Data.IdEnregistrement);
          }
          else
          {
            m_ISBD = null;
          }
        }
        return m_ISBD;
      }
    }

    /// <summary>
    /// Expects a loaded header; a record without ONIX keeps a null model, and each read checks
    /// HasONIX again.
    /// </summary>
    public ONIXViewModel ONIX
    {
      get {
        if (m_ONIX == null && !m_IsDeleted)
        {
          if (Data.HasONIX)
          {
            m_ONIX = new ONIXViewModel(new EntiteReference(Constants.Global.TypeEntite.IdIsu, Data.IdEnregistrement));
          }
          else
          {
            m_ONIX = null;
          }
        }
        return m_ONIX;
      }
    }

    /// <summary>
    /// Always built once a header is loaded, with the header's HasFeuilletage flag passed in.
    /// </summary>
    public FeuilletageViewModel Feuilletage
    {
        get
        {
            if (m_Feuilletage == null && !m_IsDeleted)
            {
                m_Feuilletage = new FeuilletageViewModel(new EntiteReference(Constants.Global.TypeEntite.IdIsu, Data.IdEnregistrement), Data.HasFeuilletage);
            }
            return m_Feuilletage;
        }
    }

    public FeuilletageBrowserViewModel FeuilletageBrowser
    {
        get
        {
            return new FeuilletageBrowserViewModel(Feuilletage);
        }
    }

    public XMLExportViewModel XMLExport
    {
      get
      {
          if (m_XMLExport == null && !m_IsDeleted)
          {
              m_XMLExport = new XMLExportViewModel(new EntiteReference(Constants.Global.TypeEntite.IdIsu, Data.IdEnregistrement));
          }
          return m_XMLExport;
      }
    }
    
    /// <summary>
    /// Checks the client's role on every read.
    /// </summary>
    public bool IsXMLExportVisible
    {
      get
      {
          return CustomPrincipal.ClientIsInRole("Enregistrement.AffichageExport");
      }
    }

    /// <summary>
    /// These flags record that a section was attempted, not that it has a model: a deleted record
    /// leaves the model null with the flag set, so the Ensure methods do not retry until
    /// SetAllToNull resets them.
    /// </summary>
    bool m_IndexationLoaded;
    bool m_CommercialLoaded;
    bool m_PhysiqueLoaded;
    bool m_ResumeNotesLoaded;

    public void Reload()
    {
      Reload(false);
    }

    /// <summary>
    /// With withIsuData the header comes with detail data, the section models are reset, the dirty
    /// flag is cleared, and fiche or linked records preload four sections. Without it only the
    /// header is refreshed.
    /// </summary>
    public void Reload(bool withIsuData)
    {
      if (!IsDeleted)
      {
        Stopwatch sw = new Stopwatch();
        sw.Start();
        // Set before the fetch, so a header-only reload leaves the detail data marked stale for
        // the next EnsureIsuDataClean.
        m_IsuDataDirty = true;
        LoadError = false;
        try
        {
          using (var proxyHolder = ServiceFactory.CreateService<IEnregistrementService>())
          {
            Data = proxyHolder.Proxy.GetIsuHeaderData(m_IdIsu, withIsuData);
          }
          if (Data == null)
          {
            IsDeleted = true; // Sets Data to null
          }
          else
          {
            if (withIsuData)
            {
              // Stored before SetAllToNull so the preloaded sections see the new detail data.
              IsuData = Data.IsuData;
              SetAllToNull();
              m_IsuDataDirty = false;
              // Reading IsuData goes through its getter. A header returned without detail data
              // therefore triggers a separate GetIsuData fetch, and a null result from that fetch
              // marks the record deleted.
              if (IsuData.IsFiche || IsuData.IsLinked)
              {
                // The four loads run concurrently and pass false, so their constructors show no
                // dialog on failure. EnsurePhysiqueLoaded reads IsuData.ModelesData, which was
                // stored above.
                Parallel.Invoke(
                    () => { EnsureIndexationLoaded(false); },
                    () => { EnsureCommercialLoaded(false); },
                    () => { EnsurePhysiqueLoaded(false); },
                    () => { EnsureResumeNotesLoaded(false); });
              }
            }
          }
        }
        catch
        {
          // Any failure, including one inside the parallel loads, only sets LoadError. The
          // previous Data, if any, stays in place and UpdateDerivedProperties still runs.
          LoadError = true;
        }
        sw.Stop();

        // This also runs after a failed load. It returns early when the record is deleted or no
        // header has loaded yet, so otherwise it works from whatever m_Data holds at that point.
        UpdateDerivedProperties();

        // The load time is written out only while a debugger is attached.
        if (Debugger.IsAttached)
          Console.WriteLine("EnregistrementViewModel: " + sw.Elapsed);
      }

      // The extra windows are refreshed even when the record is deleted, which leaves them as they
      // are. Passing create false updates a window that is already open and never opens a new one.
      IUIVisualizerService vv = ServiceProvider.Resolve<IUIVisualizerService>();
      vv.ApplicationDispatcherBeginInvoke(new Action(() => ShowInExtraWindow(false)), DispatcherPriority.Normal);
      vv.ApplicationDispatcherBeginInvoke(new Action(() => ShowONIXInExtraWindow(false)), DispatcherPriority.Normal);
      vv.ApplicationDispatcherBeginInvoke(new Action(() => ShowFeuilletageInExtraWindow(false)), DispatcherPriority.Normal);
    }

    /// <summary>
    /// Callers that need current detail data call this; with force it refetches even when the data
    /// is not marked stale.
    /// </summary>
    public void EnsureIsuDataClean(bool force = false)
    {
      if (m_IsuDataDirty || force)
      {
        // The reload comes first and the flag is cleared after it, so a reload that is still
        // running does not count as clean. A null result marks the record deleted, unless the
        // fetch failed and set LoadError.
        IsuData = ReallyReloadIsuData();
        m_IsuDataDirty = false; // Set this after to be sure to be in reloading state
        // The section models were built from the old detail data, so they are discarded and
        // rebuilt on their next read.
        SetAllToNull();
        IsDeleted = IsuData == null && !LoadError;
      }
    }

    /// <summary>
    /// The four banner strings are written only by UpdateDerivedProperties and keep their previous
    /// values whenever it returns early.
    /// </summary>
    private string m_BandeauEAN;
    public string BandeauEAN
    {
      get { return m_BandeauEAN; }
      set
      {
        if (value != m_BandeauEAN)
        {
          m_BandeauEAN = value;
          OnPropertyChanged("BandeauEAN");
        }
      }
    }

    private string m_BandeauPart1;
    public string BandeauPart1
    {
      get { return m_BandeauPart1; }
      set {
        if (value != m_BandeauPart1) {
          m_BandeauPart1 = value;
          OnPropertyChanged("BandeauPart1");
        }
      }
    }

    private string m_BandeauPart2;
    public string BandeauPart2
    {
      get { return m_BandeauPart2; }
      set {
        if (value != m_BandeauPart2) {
          m_BandeauPart2 = value;
          OnPropertyChanged("BandeauPart2");
        }
      }
    }

    private string m_BandeauPart3;
    public string BandeauPart3
    {
      get { return m_BandeauPart3; }
      set {
        if (value != m_BandeauPart3) {
          m_BandeauPart3 = value;
          OnPropertyChanged("BandeauPart3");
        }
      }
    }

    /// <summary>
    /// Optimisation to avoid full reload happening in Outlook
    /// </summary>
    public IsuData ReallyReloadIsuData()
    {
      // A deleted record makes no service call.
      if (IsDeleted)
      {
        return null;
      }

      Stopwatch sw = new Stopwatch();
      sw.Start();

      try
      {
        using (var proxyHolder = ServiceFactory.CreateService<IEnregistrementService>())
        {
          // Returning inside the using and try still runs the finally, so the timing is logged on
          // success and on failure. A failure sets LoadError and falls through to null.
          return proxyHolder.Proxy.GetIsuData(m_IdIsu);
        }
      }
      catch
      {
        LoadError = true;
      }
      finally
      {
        sw.Stop();
        if (Debugger.IsAttached)
          Console.WriteLine("EnregistrementViewModel: " + sw.Elapsed);
      }

      return null;
    }

    /// <summary>
    /// Rebuilds the banner in four strings, raises changes for the icon and label getters, and
    /// refreshes the lot suffix, the follow-up user and the cover thumbnails, all from m_Data.
    /// </summary>
    private void UpdateDerivedProperties()
    {
      if (IsDeleted || m_Data == null)
        return;

      m_DisponibiliteVM.IdDisponibilite = m_Data.IdDisponibilite;
      m_FormatFichierVM.IdFormatFichier = m_Data.IdFormatFichier;

      StringBuilder sbMiseAJour = new StringBuilder();
      // Each EAN's first character is a marker. A leading 'u' moves to the end as "(u)", and any
      // other first character is dropped, so "uABC" and "xDEF" give "ABC(u); DEF". Every entry
      // must be non-empty.
      sbMiseAJour.Append(string.Join("; ", m_Data.EANsJustes.Select(e => (e[0] == 'u') ? e.Substring(1) + "(u)" : e.Substring(1)).ToArray()));
      BandeauEAN = sbMiseAJour.ToString();

      sbMiseAJour = new StringBuilder();
      // The layout is " - state - price - date - ". The price uses two decimals in French format,
      // so 12.5 gives "12,50" followed by the currency symbol. Without a price, that slot stays
      // empty.
      sbMiseAJour.Append(" - ");
      sbMiseAJour.Append(InstanceData.Instance.Global.GetEtat(m_Data.Etat));
      sbMiseAJour.Append(" - ");
      if (m_Data.PrixTtc.HasValue)
      {
        sbMiseAJour.Append(string.Format(FrenchCulture.CultureInfo, "{0:0.00}", m_Data.PrixTtc.Value));
        string devise = GlobalTableData.DeviseSymbol(InstanceData.Instance.Global.GetDeviseCode(m_Data.IdDevise));
        sbMiseAJour.Append(devise);
      }
      sbMiseAJour.Append(" - ");
      // No culture is passed, so the '/' in the pattern becomes the current culture's date
      // separator. Day and month have no leading zeros.
      sbMiseAJour.Append(string.Format("{0:d/M/yyyy}", m_Data.DateParution));
      sbMiseAJour.Append(" - ");
      BandeauPart1 = sbMiseAJour.ToString();
      
      sbMiseAJour = new StringBuilder();
      sbMiseAJour.Append("LH-AP : ").Append(m_Data.NumeroLH_AP);
      sbMiseAJour.Append(" - ");
      sbMiseAJour.Append("LH-LDS : ").Append(m_Data.NumeroLH_LDS);
      sbMiseAJour.Append(" - ");
      // The checks run in order, so a record flagged as both product and revue shows PRO.
      if (m_Data.IsProduit) {
          sbMiseAJour.Append(" PRO - ");
      }
      else if(m_Data.IsRevue) {
          sbMiseAJour.Append(" REV - ");
      }
      else {
          sbMiseAJour.Append(" OEU - ");
      }
      sbMiseAJour.Append(InstanceData.Instance.DescriptionPhysique.AllCategorie.GetCode(m_Data.IdCategorie));
      sbMiseAJour.Append(" - ");
      BandeauPart2 = sbMiseAJour.ToString();
      // Empty when there is no update info; otherwise the update date followed by the user's
      // label.
      BandeauPart3 = (m_Data.MiseAJour == null) ? "" :
          string.Format("- {0:d/M/yyyy} par {1}",
                        m_Data.MiseAJour.Quand,
                        InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(m_Data.MiseAJour.IdUtilisateur));

      OnPropertyChanged("JoinMarques");
      OnPropertyChanged("IconDisponibiliteVertVisible");
      OnPropertyChanged("IconDisponibiliteBleuVisible");
      OnPropertyChanged("IconDisponibiliteOrangeVisible");
      OnPropertyChanged("IconDisponibiliteRougeVisible");
      OnPropertyChanged("TooltipDisponibilite");
      OnPropertyChanged("IconLivreEnMainVertVisible");
      OnPropertyChanged("IconLivreEnMainRougeVisible");
      OnPropertyChanged("IconCompletudeFinVisible");
      OnPropertyChanged("IconCompletudeVertVisible");
      OnPropertyChanged("IconCompletudeBleuVisible");
      OnPropertyChanged("IconCompletudeJauneVisible");
      OnPropertyChanged("IconCompletudeRougeVisible");
      OnPropertyChanged("TooltipCompletude");
      OnPropertyChanged("IconFDVisible");
      OnPropertyChanged("IconCABloquanteVisible");
      OnPropertyChanged("IconCANonBloquanteVisible");
      OnPropertyChanged("IconPocheVisible");
      OnPropertyChanged("IconTdMVisible");
      OnPropertyChanged("Icon4iemeVisible");
      OnPropertyChanged("IconContenuCoffretVisible");
      OnPropertyChanged("IconForbiddenVisible");
      OnPropertyChanged("IconFeuilletageVisible");
      OnPropertyChanged("IconEmbargoResume");
      OnPropertyChanged("IconEmbargoDiffusion");
      OnPropertyChanged("NoCalipse");
      OnPropertyChanged("IdUtilisateurSuiviPar");
      OnPropertyChanged("IdLotListString");

      // The suffix is added only when the header was reached through a Lot whose id differs from
      // the record's own id.
      if (m_Data.EntiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdLot &&
          m_Data.EntiteReference.Id != m_Data.IdEnregistrement)
      {
        IsuNoCalipseSuffix = " - " + Constants.Lot.Isu.NoCalipse(m_Data.EntiteReference.Id);
      }
      else
      {
        IsuNoCalipseSuffix = "";
      }

      // The follow-up user comes from a separate service call for the first marque's id. With no
      // marques, the previous value is kept.
      if (m_Data.MarqueList != null && m_Data.MarqueList.Count > 0)
      {
        int idMarque = m_Data.MarqueList.Select(m => m.Id).FirstOrDefault();
        using (var proxyHolder = ServiceFactory.CreateService<IEnregistrementService>())
        {
          IdUtilisateurSuiviPar = proxyHolder.Proxy.GetEnregistrementMarqueIdUtilisateurSuiviPar(idMarque);
        }
      }

      // Without images there is an empty list and a placeholder view model with no blob. Otherwise
      // there is one thumbnail per image, and the first one is featured.
      if (m_Data.ImageCouvertureList == null || m_Data.ImageCouvertureList.Count == 0)
      {
        ImagetteCouvertureViewModelList = CollectionUtils.EmptyReadOnlyList<PaginatingImageBlobViewModel>();
        ImagetteCouvertureViewModel = new PaginatingImageBlobViewModel(null, 755.9055118110236, 755.9055118110236, false);
      }
      else
      {
        ImagetteCouvertureViewModelList = m_Data
          .ImageCouvertureList
          .Select(image => new { image, ibm = new ImageBlobModel(image, ImageBlobLoader.DefaultImagetteBlobLoader) })
          .Select(a => new PaginatingImageBlobViewModel(a.ibm, 755.9055118110236, 755.9055118110236, false))
          .ToList();

        ImagetteCouvertureViewModel = ImagetteCouvertureViewModelList[0];
      }
    }

    /// <summary>
    /// Suffix (" - {idLot}") added to m_NoCalipse if the ISU was found through a Lot. Empty if not.
    /// </summary>
    public string IsuNoCalipseSuffix { get; private set; }

    public int? IdUtilisateurSuiviPar { get; private set; }
    
    public IsuHeaderData Data
    {
      get { return m_Data; }
      // Only a different reference raises changes, and Data, Accessible and AccessibilitéEmpêchée
      // are notified together.
      private set
      {
        if (value != m_Data)
        {
          m_Data = value;
          OnPropertyChanged("Data");
          OnPropertyChanged("Accessible");
          OnPropertyChanged("AccessibilitéEmpêchée");
        }
      }
    }

    public IsuData IsuData
    {
      get
      {
        // Detail data is fetched lazily only while a header is loaded.
        if (m_Data != null && m_IsuData == null)
        {
          m_IsuData = ReallyReloadIsuData();
        }
        // This getter has a side effect: a null result marks the whole view model deleted, and
        // that clears m_Data as well. A failed fetch only sets LoadError, and the next read
        // fetches again.
        IsDeleted = m_IsuData == null && !LoadError;
        return m_IsuData;
      }
      // Raises a change only for a different reference.
      private set
      {
        if (value != m_IsuData)
        {
          m_IsuData = value;
          OnPropertyChanged("IsuData");
        }
      }
    }

    #region Titre conventionnel

    /// <summary>
    /// Only first conventional title solely needed for now
    /// </summary>
    public IdLibelle<int> TitreConventionnel
    {
      // Returns the first entry of the title-form list, and AutreTitreConventionnelList holds the
      // rest: for [A, B, C] this returns A and the others are [B, C].
      get
      {
        if (IsDeleted)
          return null;

        if (IsuData.LiaisonTitreFormeList == null)
          return null;

        if (IsuData.LiaisonTitreFormeList.Count == 0)
          return null;

        return IsuData.LiaisonTitreFormeList[0];
      }
    }

    IList<IdLibelle<int>> m_AutreTitreConventionnelList;

    public IList<IdLibelle<int>> AutreTitreConventionnelList
    {
      get
      {
        // Cached until SetAllToNull; reading IsuData here can fetch the detail data.
        if (m_AutreTitreConventionnelList == null && !IsDeleted)
        {
          if (IsuData.LiaisonTitreFormeList != null)
          {
            m_AutreTitreConventionnelList =
              IsuData.LiaisonTitreFormeList.Where((x, i) => i > 0).ToList();
          }
          else
          {
            m_AutreTitreConventionnelList = new List<IdLibelle<int>>();
          }
        }
        return m_AutreTitreConventionnelList;
      }
    }
    
    #endregion // Titre conventionnel



    public string NoCalipse
    {
      get {
        return Data != null ? Data.NoCalipse : "";
      }
    }


    /// <summary>
    /// The lot ids are sorted in descending order before formatting. Reading IsuData can fetch the
    /// detail data or mark the record deleted.
    /// </summary>
    public string IdLotListString
    {
      get
      {
        if (IsuData != null)
        {
          return SynoVex.Utility.StringUtils.IdsToString(
            from id in IsuData.IdLotList orderby id descending select id, id => id.ToString(), max: int.MaxValue);
        }
        return "";
      }
    }

    /// <summary>
    /// Null when no detail data is loaded, but the IsuData read can still start a fetch.
    /// </summary>
    public string TypeEnregistrement { get { return IsuData?.LibelleTypeEnregistrement; } }

    public double? UO { get { return IsuData?.UO; } }

    /// <summary>
    /// Also raised when the commercial section's Marques reports a JoinMarques change. Records with
    /// a fiche join the header's marque labels; others show the single marque from the detail data.
    /// </summary>
    public string JoinMarques
    {
      get
      {
        //Clear display before data is loaded
        if (IsDeleted || LoadError)
        {
          return "";
        }
        if (Data == null)
          return "";
        if (Data.HasFiche)
        {
          return string.Join("; ", Data.MarqueList.Select(m => m.Libelle).ToArray());
        }
        else
        {
          if (IsuData.IsuMarque == null)
            return "";
          return IsuData.IsuMarque.Libelle;
        }
      }
    }

    #region Accessors for views
    /// <summary>
    /// Each icon getter checks IsDeleted first and then reads Data directly, so it expects a loaded
    /// header.
    /// </summary>
    public bool IconDisponibiliteVertVisible
    {
      get { return !IsDeleted && (Data.IdDisponibilite == Constants.Enregistrement.Disponibilite.Disponible.GetId()); }
    }

    public bool IconDisponibiliteBleuVisible
    {
      get { return !IsDeleted && (Data.IdDisponibilite == Constants.Enregistrement.Disponibilite.AParaitre.GetId()); }
    }

    public bool IconDisponibiliteOrangeVisible
    {
      get { return !IsDeleted && ((Data.IdDisponibilite == Constants.Enregistrement.Disponibilite.Reimpression.GetId()) || (Data.IdDisponibilite == Constants.Enregistrement.Disponibilite.Manque.GetId())); }
    }

    public bool IconDisponibiliteRougeVisible
    {
      get { return !IsDeleted && ((Data.IdDisponibilite == Constants.Enregistrement.Disponibilite.Epuise.GetId()) || (Data.IdDisponibilite == Constants.Enregistrement.Disponibilite.Arret.GetId()) || (Data.IdDisponibilite == Constants.Enregistrement.Disponibilite.NeSeraPlusDistribue.GetId()) || (Data.IdDisponibilite == Constants.Enregistrement.Disponibilite.AReparaitre.GetId())); }
    }

    public string TooltipDisponibilite
    {
      get {
        if (IsDeleted) return "";
        return InstanceData.Instance.Enregistrement.GetDisponibiliteLibelle(Data.IdDisponibilite);
      }
    }

    public bool IconLivreEnMainVertVisible
    {
      get { return !IsDeleted && (Data.LivreEnMain); }
    }

    public bool IconLivreEnMainRougeVisible
    {
      get { return !IsDeleted && (!Data.LivreEnMain); }
    }

    public bool IconCompletudeFinVisible
    {
      get { return !IsDeleted && (Data.IdNiveauCompletude == Constants.Enregistrement.NiveauCompletude.IdComplet); }
    }

    public bool IconCompletudeVertVisible
    {
      get { return !IsDeleted && (Data.IdNiveauCompletude == Constants.Enregistrement.NiveauCompletude.IdIndexation); }
    }

    public bool IconCompletudeBleuVisible
    {
      get { return !IsDeleted && (Data.IdNiveauCompletude == Constants.Enregistrement.NiveauCompletude.IdResume); }
    }

    public bool IconCompletudeJauneVisible
    {
      get { return !IsDeleted && (Data.IdNiveauCompletude == Constants.Enregistrement.NiveauCompletude.IdMinimum); }
    }

    public bool IconCompletudeRougeVisible
    {
      // A completeness level of 0 shows the red icon.
      get { return !IsDeleted && (Data.IdNiveauCompletude == 0); }
    }

    public string TooltipCompletude
    {
      get {
        if (IsDeleted) return "";
        return InstanceData.Instance.Enregistrement.NiveauCompletudeData.GetLibelle(Data.IdNiveauCompletude);
      }
    }

    public bool IconFDVisible
    {
      get { return !IsDeleted && (Data.HasFicheDialogue); }
    }

    public bool IconCABloquanteVisible
    {
      get { return !IsDeleted && (Data.HasControleActionBloquant); }
    }

    public bool IconCANonBloquanteVisible
    {
      get { return !IsDeleted && (Data.HasControleActionNonBloquant); }
    }

    public bool IconPocheVisible
    {
      get { return !IsDeleted && (Data.IsPoche); }
    }

    public bool IconTdMVisible
    {
      get { return !IsDeleted && (Data.HasTableDesMatieres); }
    }

    public bool Icon4iemeVisible
    {
      get { return !IsDeleted && (Data.Has4iereCouverture); }
    }

    public bool IconContenuCoffretVisible
    {
      get { return !IsDeleted && (Data.ContenuCoffret); }
    }

    public bool IconForbiddenVisible
    {
      get { return !IsDeleted && (!Data.AccessibiliteCommerciale); }
    }

    public bool IconFeuilletageVisible
    {
      get { return !IsDeleted && (Data.HasFeuilletage); }
    }

    public bool IconEmbargoResume
    {
      get { return !IsDeleted && (Data.EmbargoResume); }
    }

    /// <summary>
    /// Shown only while the embargo lift date is still later than the local current time.
    /// </summary>
    public bool IconEmbargoDiffusion
    {
      get { return !IsDeleted && (Data.DateLeveeEmbargoDiffusion != null) && (((DateTime) Data.DateLeveeEmbargoDiffusion).CompareTo(DateTime.Now) > 0); }
    }

    public bool IconFluxAutoVisible
    {
      get { return !IsDeleted && (Data.IdSource == Constants.Global.Source.FluxAuto.GetId()); }
    }
    #endregion // Accessors for views

    EnregistrementIndexationViewModel m_Indexation;

    public EnregistrementIndexationViewModel Indexation
    {
      get { EnsureIndexationLoaded(); return m_Indexation; }
    }

    EnregistrementCommercialViewModel m_Commercial;

    public EnregistrementCommercialViewModel EnregistrementCommercial
    {
      get { EnsureCommercialLoaded(); return m_Commercial; }
    }

    EnregistrementPhysiqueViewModel m_Physique;

    public EnregistrementPhysiqueViewModel EnregistrementPhysique
    {
      get { EnsurePhysiqueLoaded(); return m_Physique; }
    }

    ResumeNotesViewModel m_ResumeNotes;

    public ResumeNotesViewModel ResumeNotes
    {
      get { EnsureResumeNotesLoaded(); return m_ResumeNotes; }
    }

    DisponibiliteViewModel m_DisponibiliteVM;

    public DisponibiliteViewModel DisponibiliteVM
    {
      get { return m_DisponibiliteVM; }
    }

    FormatFichierViewModel m_FormatFichierVM;

    public FormatFichierViewModel FormatFichierVM
    {
      get { return m_FormatFichierVM; }
    }

    // A partir du Isu header
    EnregistrementISBD m_ISBD;      

    ONIXViewModel m_ONIX;

    FeuilletageViewModel m_Feuilletage;

    XMLExportViewModel m_XMLExport;

    /// <summary>
    /// The flag is set even when the record is deleted, so no retry happens until SetAllToNull. The
    /// id comes from the header when one is loaded, otherwise from the constructor.
    /// </summary>
    private void EnsureIndexationLoaded(bool showDialogOnException = true)
    {
      if (!m_IndexationLoaded)
      {
        if (!m_IsDeleted)
        {
          int id = Data != null ? Data.IdEnregistrement : m_IdIsu;
          m_Indexation = new EnregistrementIndexationViewModel(id, showDialogOnException);
        }
      }
      m_IndexationLoaded = true;
    }

    private void EnsureCommercialLoaded(bool showDialogOnException = true)
    {
      if(!m_CommercialLoaded)
      {
        if (!m_IsDeleted)
		    {
          int id = Data != null ? Data.IdEnregistrement : m_IdIsu;
		      // Reads m_Data.ContenuCoffret directly, so a header is expected. The handler added
		      // next forwards the commercial Marques' JoinMarques change to this view model.
		      m_Commercial = new EnregistrementCommercialViewModel(id, m_Data.ContenuCoffret, showDialogOnException);
          m_Commercial.Marques.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(EnregistrementCommercialViewModel_Marques_PropertyChanged);
        }
      }
      m_CommercialLoaded = true;
    }

    private void EnregistrementCommercialViewModel_Marques_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "JoinMarques")
      {
        OnPropertyChanged("JoinMarques");
      }
    }

    private void EnsurePhysiqueLoaded(bool showDialogOnException = true)
    {
      if (!m_PhysiqueLoaded)
      {
		    if (!m_IsDeleted)
		    {
          int id = Data != null ? Data.IdEnregistrement : m_IdIsu;
          // Needs both the header and the detail data; reading IsuData here can fetch the detail
          // data.
          m_Physique = new EnregistrementPhysiqueViewModel(id, m_IdIsu, Data.IsProduit, Data.IsRevue, IsuData.ModelesData, Data.IdCategorie, showDialogOnException);
        }
      }
      m_PhysiqueLoaded = true;
    }

    private void EnsureResumeNotesLoaded(bool showDialogOnException = true)
    {
      if(!m_ResumeNotesLoaded)
      {
        if (!m_IsDeleted)
		    {
          int id = Data != null ? Data.IdEnregistrement : m_IdIsu;
		      m_ResumeNotes = new ResumeNotesViewModel(id, showDialogOnException);
        }
      }
      m_ResumeNotesLoaded = true;
    }
  }
}
