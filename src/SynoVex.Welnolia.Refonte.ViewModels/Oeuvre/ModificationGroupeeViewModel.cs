using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Oeuvre;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using DC = SynoVex.Welnolia.Refonte.DataContracts;
using SC = SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  /// <summary>
  /// View-model pour modif groupée
  /// </summary>
  public class ModificationGroupeeViewModel : ModificationEtatGroupeeViewModel<OeuvreListData>
  {
    List<int> m_IdsOeuvre;

    /// <summary>
    /// Début de modification
    /// </summary>
    public override void BeginModify(int count)
    {
      // Starts a new id list; count is not used. Modify adds ids in call order, so duplicates are
      // sent as given.
      m_IdsOeuvre = new List<int>();
    }

    /// <summary>
    /// Modification en cours
    /// </summary>
    /// <param name="item">Item</param>
    public override void Modify(CommonLineViewModel<OeuvreListData> item)
    {
      m_IdsOeuvre.Add(item.Content.EntiteReference.Id);
    }

    /// <summary>
    /// Fin de modification
    /// </summary>
    public override void EndModify()
    {
      // On prépare la convertion en tableau pour une transmission efficace au service
      m_IdsOeuvre.TrimExcess();
      // All collected ids go in one service call with a single IdEtat. EndModify must follow
      // BeginModify, otherwise m_IdsOeuvre is null.
      var modificationGroupee = new DC.Oeuvre.ModificationGroupee() { IdsOeuvre = m_IdsOeuvre, IdEtat = IdEtat };

      using (ServiceHolder<SC.IOeuvreDomainService> serviceOeuvreDomain = ServiceFactory.CreateService<SC.IOeuvreDomainService>())
      {
        serviceOeuvreDomain.Proxy.ModificationGroupee(modificationGroupee);
      }
    }

    /// <summary>
    /// Finalisation
    /// </summary>
    /// <param name="cancelled">Vrai si annulation</param>
    public override bool PostProcess(bool cancelled)
    {
      // Returns true whether or not the run was cancelled.
      return true;
    }
  }

}
