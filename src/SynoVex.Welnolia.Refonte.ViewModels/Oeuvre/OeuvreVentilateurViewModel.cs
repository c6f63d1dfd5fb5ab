/*
 * Builds the breakdown tree shown for oeuvre search results, and turns the selected breakdown path
 * back into a query. m_Path, inherited from the base class, lists the chosen steps in order. Apply
 * narrows a copy of a query by each step. Reload rebuilds Items as a chain of nodes for that path,
 * followed by one group per breakdown kind, filled from the ventilator's counts. Both methods
 * switch over the same nine VentilationType values and throw on any other, so a new kind has to be
 * handled in both places.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Oeuvre;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  public class OeuvreVentilateurViewModel : VentilateurViewModel<VentilationType, OeuvreQuery, OeuvreVentilator>
  {
    #region Constructeur
    public OeuvreVentilateurViewModel(OeuvreQuery query)
      : base(query)
    { }
    #endregion

    #region Méthodes
    /// <summary>
    /// Applique en + des filtres déjà présents
    /// </summary>
    public override OeuvreQuery Apply(OeuvreQuery oeuvreQuery)
    {
      // Only this new OeuvreQuery, built from the argument, is changed and returned.
      OeuvreQuery newOeuvreQuery = new OeuvreQuery(oeuvreQuery);
      foreach (var item in m_Path)
      {
        // Author, genre, both languages and theme steps add to lists, so several steps of one kind
        // stack. Category, state, media and type steps clear and then add, so the last step of
        // that kind replaces any filter already set. For example, the path [IdCategorie 2,
        // IdAuteur 15, IdCategorie 3] ends with IdCategorie {3} and 15 added to
        // VentilationIdAuteur.
        switch (item.VentilationType)
        {
          case VentilationType.IdAuteur:
            newOeuvreQuery.VentilationIdAuteur.Add((int)item.Id);
            break;

          case VentilationType.IdCategorie:
            newOeuvreQuery.IdCategorie.Clear();
            newOeuvreQuery.IdCategorie.Add((byte)item.Id);
            break;

          case VentilationType.IdEtat:
            newOeuvreQuery.Gestion.EtatCollection.Clear();
            newOeuvreQuery.Gestion.EtatCollection.Add((Etat)item.Id);
            break;

          case VentilationType.IdGenre:
            newOeuvreQuery.VentilationIdGenre.Add((short)item.Id);
            break;

          case VentilationType.IdLangueInitiale:
            newOeuvreQuery.VentilationIdLangueInitiale.Add((short)item.Id);
            break;

          case VentilationType.IdLangueOriginale:
            newOeuvreQuery.VentilationIdLangueOriginale.Add((short)item.Id);
            break;

          case VentilationType.IdMedia:
            newOeuvreQuery.IdMediaSet.Clear();
            newOeuvreQuery.IdMediaSet.Add((short)item.Id);
            break;

          case VentilationType.IdTheme:
            newOeuvreQuery.VentilationIdTheme.Add((int)item.Id);
            break;

          case VentilationType.IdType:
            newOeuvreQuery.IdType.Clear();
            newOeuvreQuery.IdType.Add((byte)item.Id);
            break;

          default:
            // An unhandled kind stops the build instead of returning a query that silently ignores
            // a step.
            throw new Exception(string.Format("Unknown ventilationtype {0} {1}", item.VentilationType, item.Id));
        }
      }

      return newOeuvreQuery;
    }

    /// <summary>
    /// Ajoute le chemin de notre nav actuelle dans le menu des ventilations
    /// </summary>
    private ICollection<VentilateurViewModel.VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurViewModel.VentilateurNodeBase> rootChildren)
    {
      // With no path, the groups go straight into the root collection and no "Liste complète" node
      // is added.
      if (m_Path.Count == 0)
        return rootChildren;

      var instanceData = ClientLayer.InstanceData.Instance;
      int pathIndex = 0;

      // The unfiltered entry takes PathIndex 0, and each path step takes the next index. A
      // two-step path therefore gets indices 0, 1 and 2, which is the step's position in m_Path
      // plus one.
      var newnode = new VentilateurNode<VentilationType>(m_Command)
      {
        Text = @"Liste complète",
        IsExpanded = true,
        PathIndex = pathIndex++
      };
      rootChildren.Add(newnode);

      foreach (var item in m_Path)
      {
        VentilateurNode<VentilationType> thisoffNode = new VentilateurNode<VentilationType>(m_Command)
        {
          NodeId = item,
          IsExpanded = true,
          PathIndex = pathIndex++
        };

        switch (item.VentilationType)
        {
          case VentilationType.IdAuteur:
            // Author id 0 gets a fixed label without a lookup; any other id is looked up by the
            // service and read from the returned dictionary under that same id.
            using (var service = ServiceFactory.CreateService<IAuteurService>())
              thisoffNode.Text = ((int)item.Id == 0) ? "«Aucun auteur»" : service.Proxy.GetFormesAutorites(new List<int> { (int)item.Id })[(int)item.Id];
            break;

          case VentilationType.IdCategorie:
            thisoffNode.Text = String.Format(@"Catégorie: {0}", instanceData.Oeuvre.GetCategorieCode((byte)item.Id));
            break;

          case VentilationType.IdEtat:
            thisoffNode.Text = "Etat: " + instanceData.Global.GetEtat((Etat)item.Id);
            break;

          case VentilationType.IdGenre:
            thisoffNode.Text = String.Format(@"Genre: {0}", instanceData.Oeuvre.GetGenre((short)item.Id));
            break;

          case VentilationType.IdLangueInitiale:
            thisoffNode.Text = "Langue initiale: " + instanceData.Global.GetLangue((short)item.Id);
            break;

          case VentilationType.IdLangueOriginale:
            thisoffNode.Text = "Langue originale: " + instanceData.Global.GetLangue((short)item.Id);
            break;

          case VentilationType.IdMedia:
            thisoffNode.Text = "Média: " + instanceData.Oeuvre.GetMedia((short)item.Id);
            break;

          case VentilationType.IdTheme:
            // Theme id 0 is labelled «Aucun thème» instead of being looked up.
            thisoffNode.Text = ((int)item.Id == 0) ? "«Aucun thème»" : String.Format(@"Thème: {0}", instanceData.Indexation.GetThemeLibelle((int)item.Id, true));
            break;

          case VentilationType.IdType:
            thisoffNode.Text = String.Format(@"Type: {0}", instanceData.Oeuvre.GetType((byte)item.Id));
            break;

          default:
            throw new Exception(string.Format("Unknown ventilationtype {0} {1}", item.VentilationType, item.Id));
        }

        // Each node is nested under the previous one, so the path shows as a single expanded
        // branch.
        newnode.Children.Add(thisoffNode);
        newnode = thisoffNode;
      }

      // The deepest node's children are returned, so Reload hangs the breakdown groups under the
      // last path step.
      return newnode.Children;
    }

    /// <summary>
    /// Recharge l'arbre des ventilations des œuvres
    /// </summary>
    public override void Reload(OeuvreVentilator ventilator)
    {
      // Items is cleared first, so a null ventilator leaves an empty tree, without even the path
      // nodes.
      ICollection<VentilateurNodeBase> rootChildren = Items;
      rootChildren.Clear();
      if (ventilator == null)
        return;

      rootChildren = AddExistingVentilationPath(rootChildren);

      ClientLayer.InstanceData instanceData = ClientLayer.InstanceData.Instance;

      if (ventilator.IdAuteur.Count > 0)
      {
        // Only the first 300 author entries are kept, and their names are fetched in one service
        // call. When there are no authors, the call and the author group are skipped.
        var listCountedId = ventilator.IdAuteur.Take(300).ToList();
        var listId = listCountedId.Select(auteur => auteur.Id).ToList();

        Dictionary<int, string> idAuteurLibelleDict = null;

        using (var service = ServiceFactory.CreateService<IAuteurService>())
          idAuteurLibelleDict = service.Proxy.GetFormesAutorites(listId);

        // Sets a label for key 0, so the label lambda can find a name for the author-less bucket
        // whether or not the service returned one.
        idAuteurLibelleDict[0] = "«Aucun auteur»";
        AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdAuteur, listCountedId, "Auteur", "Auteurs",
          auteur => string.Format(@"{0} ({1})", idAuteurLibelleDict[auteur.Id], auteur.Count));
      }
      // Unlike authors, these groups are appended without a count check. Each label is the
      // looked-up name followed by the count, so category code X with Count 12 reads "X (12)".
      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdCategorie, ventilator.IdCategorie, "Catégorie", "Catégories",
        categorie => string.Format(@"{0} ({1})", instanceData.Oeuvre.GetCategorieCode(categorie.Id), categorie.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdType, ventilator.IdType, "Type", "Types",
        type => string.Format(@"{0} ({1})", instanceData.Oeuvre.GetType(type.Id), type.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdGenre, ventilator.IdGenre, "Genre", "Genres",
        genre => string.Format(@"{0} ({1})", instanceData.Oeuvre.GetGenre(genre.Id), genre.Count));

      // The state id is cast back to Etat before its label is looked up.
      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdEtat, ventilator.IdEtat, "Etat", "Etats",
        etat => string.Format(@"{0} ({1})", instanceData.Global.GetEtat((Etat)etat.Id), etat.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdLangueInitiale, ventilator.IdLangueInitiale, "Langue init.", "Langues init.",
        langue => string.Format(@"{0} ({1})", instanceData.Global.GetLangue(langue.Id), langue.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdLangueOriginale, ventilator.IdLangueOriginale, "Langue orig.", "Langues orig.",
        langue => string.Format(@"{0} ({1})", instanceData.Global.GetLangue(langue.Id), langue.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdMedia, ventilator.IdMedia, "Média", "Médias",
        media => string.Format(@"{0} ({1})", instanceData.Oeuvre.GetMedia(media.Id), media.Count));

      // A theme whose label lookup returns null falls back to «Aucun thème».
      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdTheme, ventilator.IdTheme, "Thème", "Thèmes",
        theme => string.Format(@"{0} ({1})", instanceData.Indexation.GetThemeLibelle(theme.Id, true) ?? @"«Aucun thème»", theme.Count));
    }
    #endregion
  }
}
