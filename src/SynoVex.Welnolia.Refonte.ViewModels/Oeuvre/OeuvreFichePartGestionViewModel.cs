using System;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  /// <summary>
  /// ViewModel de la partie gestion d'une fiche oeuvre
  /// </summary>
  public class OeuvreFichePartGestionViewModel : FichePartEditModelViewModelBase<EntiteGestionEditViewModel>
  {

    #region Constructeurs

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="oeuvreData">L'oeuvre connu</param>
    public OeuvreFichePartGestionViewModel(OeuvreData oeuvreData)
    {
      // Data must be set before Reload, which reads Data.IdOeuvre.
      Data = oeuvreData;
      Reload();
    }

    #endregion

    #region Propriétés

    /// <summary>
    /// Données
    /// </summary>
    public OeuvreData Data { get; private set; }

    #endregion

    #region Méthodes


    /// <summary>
    /// Sauvegarde l'œuvre
    /// </summary>
    protected override EventArgs SaveImplementation()
    {
      // The model edited through Content is the one sent, and PrepareForUpdate is called even when
      // the state is unchanged.
      var entiteGestion = Content.Model.EntiteGestion;

      // Si l'état n'a pas changé, la méthode ne va rien faire mais le traitement va quand même s'effectuer.
      entiteGestion.PrepareForUpdate();
      using (ServiceHolder<IOeuvreDomainService> serviceOeuvreDomain = ServiceFactory.CreateService<IOeuvreDomainService>())
      {
        serviceOeuvreDomain.Proxy.UpdateOeuvreGestion(entiteGestion);
      }

      return null;
    }
    /// <summary>
    /// Charge l'oeuvre
    /// </summary>
    protected override bool ReloadImplementation()
    {
      EntiteGestion entiteGestion;
      using (ServiceHolder<IOeuvreDomainService> serviceOeuvreDomain = ServiceFactory.CreateService<IOeuvreDomainService>())
      {
        entiteGestion = serviceOeuvreDomain.Proxy.GetOeuvreGestion(Data.IdOeuvre);
      }

      // On clone l'entité gestion pour l'utiliser par le EntiteGestionEditViewModel
      var modelFactory = new StrongReferenceModelFactory();
      // Content is replaced on every reload, so unsaved edits are lost.
      Content = new EntiteGestionEditViewModel(modelFactory.GetModel(entiteGestion));
      return true;
    }

    #endregion
  }
}
