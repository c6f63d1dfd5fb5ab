using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using EntiteViewModelCache = SynoVex.Welnolia.Refonte.ViewModels.EntiteViewModelCache;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  /// <summary>
  /// ViewModel associé à l'entité métier Œuvre.
  /// </summary>
  public class OeuvreSyntheseViewModel : ViewModelBase, IReloadable
  {
    #region Champs
    private readonly int m_IdOeuvre;

    private SyntheseEnregistrementListViewModel m_Enregistrements;
    #endregion

    #region Accesseurs
    /// <summary>
    /// Titre de la fenêtre d'information du document
    /// </summary>
    public String Title { get; private set; }

    /// <summary>
    /// Objet data associé à l'œuvre.
    /// </summary>
    public OeuvreData Data { get; private set; }

    /// <summary>
    /// Accesseur permettant d'accéder à l'entête de l'œuvre.
    /// </summary>
    /// <remarks>
    /// Le viewmodel de l'entête est construit au moment de l'instanciation de l'oeuvre.
    /// </remarks>
    public OeuvreHeaderViewModel Header { get; private set; }

    /// <summary>
    /// Accesseur permettant d'accéder aux informations d'indexation
    /// </summary>
    /// <remarks>
    /// Le viewmodel de l'indexation est construit au chargement de l'oeuvre.
    /// </remarks>
    public OeuvreIndexationViewModel Indexation { get; private set; }

    /// <summary>
    /// Liste des prix littéraires obtenus
    /// </summary>
    public IList<String> PrixLitteraireObtenuList { get; private set; }

    /// <summary>
    /// Identifiant ISTC de l'oeuvre au format literal.
    /// </summary>
    public string ISTC { get; private set; }

    /// <summary>
    /// Object qui représente la ViewModel Enregistrement.
    /// </summary>
    /// <remarks>
    /// Le viewmodel de l'enregistrement est construit à la demande.
    /// </remarks>
    public SyntheseEnregistrementListViewModel Enregistrements
    {
      get
      {
        // Built lazily on first read, and only once the work has loaded; while Data is null the
        // getter returns null, so a deleted work never queries its records.
        if (m_Enregistrements == null && Data != null)
        {
          m_Enregistrements = new SyntheseEnregistrementListViewModel(OpenLinkCommand.GoToPage);
          // Restricts the record query to this work's id, which stays fixed for the life of the
          // instance.
          m_Enregistrements.EnregistrementQuery.VentilationIdOeuvre.Add(m_IdOeuvre);

          m_Enregistrements.GenerateSummaryList();
        }
        return m_Enregistrements;
      }
    }
    #endregion

    #region Methodes 
    /// <summary>
    /// Recharge les données relatives à l'œuvre
    /// </summary>
    public void Reload()
    {
      // Charge les données métier
      using (var service = ServiceFactory.CreateService<IOeuvreService>())
        Data = service.Proxy.GetOeuvreData(m_IdOeuvre);

      // Créé les ViewModels associés.

      PrixLitteraireObtenuList = new List<String>();

      // A null result means the work no longer exists; the header is still updated from the bare
      // id so the window can show what was deleted.
      if (Data == null)
      {
        Header.Update(m_IdOeuvre);
        Indexation = null;
        // An empty string rather than null, so bindings on ISTC never receive null after a reload.
        ISTC = "";
        Title = Constants.Oeuvre.Oeuvre.NoCalipse(m_IdOeuvre) + @": Œuvre supprimée";
      }
      else
      {
        Header.Update(Data);
        Indexation = new OeuvreIndexationViewModel(Data.IdOeuvre);
        // Formats the ISTC with '-' separators, but only when the raw value is valid.
        ISTC = Shared.IstcUtils.FormatIstcIfValid(Data.Signaletique.ISTC, '-');
        foreach (var prixLitteraireObtenu in Data.Signaletique.PrixLitteraireObtenuList)
        {
          PrixLitteraireObtenuList.Add(prixLitteraireObtenu.BuildDisplayString(InstanceData.Instance.Global));
        }

        // Read after Header.Update, because the computed title comes from the header that was just
        // refreshed.
        Title = Data.NoCalipse + @": " + Header.TitrailleCalculee;
      }

      // Notifications are raised only after every field is set, so bindings never see a mix of old
      // and new values.
      OnPropertyChanged("Data");
      OnPropertyChanged("Header");
      OnPropertyChanged("Indexation");
      OnPropertyChanged("PrixLitteraireObtenuList");
      OnPropertyChanged("ISTC");
      OnPropertyChanged("Title");

      // Crée le viewModel de la synthese de l'enregistrement
      m_Enregistrements = null;
      // Clearing the cached list and then notifying makes the next read of Enregistrements rebuild
      // it against the reloaded Data.
      OnPropertyChanged("Enregistrements");
    }
    #endregion

    #region Constructeurs
    /// <summary>
    /// Constructeur rendu inaccessible
    /// </summary>
    private OeuvreSyntheseViewModel(int idOeuvre)
    {
      m_IdOeuvre = idOeuvre;
      // The header exists from construction so that Reload can always call Update on it, even for
      // a deleted work.
      Header = new OeuvreHeaderViewModel();
    }
    #endregion

    #region Méthodes statiques
    /// <summary>
    /// Retourne une instance d'un ViewModel en fonction de l'objet référence passé en paramètre destiné à permettre l'affichage d'un maximum d'information.
    /// Le viewmodel n'est pas chargé (le méthode Reload doit être appelée pour le charger).
    /// </summary>
    public static OeuvreSyntheseViewModel FindOrNull(EntiteReference entiteReference)
    {
      // Returns a cached instance without calling Reload, so its data may be stale or not yet
      // loaded.
      return EntiteViewModelCache.Instance.FindOrNull<OeuvreSyntheseViewModel>(entiteReference);
    }

    /// <summary>
    /// Instancie un ViewModel en fonction de l'objet référence passé en paramètre en charge l'ensemble de ses données associées.
    /// </summary>
    public static OeuvreSyntheseViewModel FindOrCreate(EntiteReference entiteReference)
    {
      // Reload runs on every call, including when the instance came from the cache, so the caller
      // always gets fresh data.
      OeuvreSyntheseViewModel viewModel = EntiteViewModelCache.Instance.FindOrCreate(entiteReference, er => new OeuvreSyntheseViewModel(er.Id), true);
      viewModel.Reload();
      return viewModel;
    }
    #endregion
  }
}
