using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Utility.ViewModels.Tree;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ViewModels.Graph;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  /// <summary>
  /// Vue modèle des enregistrements d'une œuvre par opp
  /// </summary>
  public class OeuvreEnregistrementsOppViewModel : FichePartEditViewModelBase
  {
    readonly int m_IdOpp;

    public class LocalOppNodeViewModel
    {
      public OeuvreNodeViewModel OeuvreNodeViewModel { get; set; }
    }

    /// <summary>
    /// Noeud œuvre
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    public TreeViewItemViewModel OppNodeViewModel { get; private set; }

    public override string Error { get { return ""; } }

    public override string this[string columnName] { get { return ""; } }

    protected override EventArgs SaveImplementation()
    {
      // Il n'y a rien à sauvegarder de particulier
      return null;
    }

    protected override bool ReloadImplementation()
    {
      using (ServiceHolder<IOeuvreService> serviceOeuvre = ServiceFactory.CreateService<IOeuvreService>())
      {
        HierarchieOppData hierarchieOppData = serviceOeuvre.Proxy.GetHierarchieOppData(m_IdOpp);

        OppNodeViewModel = GetOppNodeViewModel(hierarchieOppData, new List<int>());

        return true;
      }
    }


    /// <summary>
    /// Builds one tree level for a constellation prefix. A PerOppListData whose list equals the
    /// prefix adds its recordings here. A longer list adds its next id as a child work. Example:
    /// with prefix [5], the lists [5], [5,8] and [5,8,9] give the recordings of [5] and a single
    /// child 8.
    /// </summary>
    TreeViewItemViewModel GetOppNodeViewModel(HierarchieOppData hierarchieOppData, List<int> idOppConstellationPrefixList)
    {
      var treeViewItem = new ContentTreeViewItemViewModel<LocalOppNodeViewModel>
      {
        IsExpanded = true,
      };

      int prefixLength = idOppConstellationPrefixList.Count;
      // The root is called with an empty prefix and so has no work content. Every deeper node
      // shows the last id of its prefix, and that id must be a key of OeuvreNodeDict.
      if (prefixLength > 0) {
        var idOeuvre = idOppConstellationPrefixList[prefixLength-1];
        treeViewItem.Content = new LocalOppNodeViewModel
        {
          OeuvreNodeViewModel = new OeuvreNodeViewModel(hierarchieOppData.OeuvreNodeDict[idOeuvre]),
        };
        treeViewItem.Content.OeuvreNodeViewModel.SetOeuvreMaitreNotShown();
      }
      var idEnregistrementList = new List<int>();
      // A set, so that several longer lists sharing the same next id yield only one child node.
      var idOeuvreList = new HashSet<int>();
      foreach (HierarchieOppData.PerOppListData perOppListData in hierarchieOppData.PerOppListDataList)
      {
        if (perOppListData.IdOppConstellationList.Count >= prefixLength)
        {
          // On vérifie que ça matche bien, normalement forcément oui (sauf bug dans la fonction serveur car on se base sur l'insert ensuite)
          int i;
          for (i = 0; i < prefixLength; i++)
          {
            if (perOppListData.IdOppConstellationList[i] != idOppConstellationPrefixList[i]) break;
          }
          // i reaches prefixLength only when every prefix element matched.
          if (i >= prefixLength)
          {
            // Gérer les enregistrements 
            if (perOppListData.IdOppConstellationList.Count == prefixLength)
            {
              // S'il y a des enregistrements ici, on rajoute un nœud de liste d'enregistrement
              idEnregistrementList.AddRange(perOppListData.IdEnregistrementList);
            }
            else
            {
              // S'il n'y a pas d'enregistrement pour cette œuvre, il y en a forcément pour les œuvres
              // qui lui sont imbriqués
              idOeuvreList.Add(perOppListData.IdOppConstellationList[prefixLength]);
            }
          }
        }
      }
      if (idEnregistrementList.Count != 0)
      {
        treeViewItem.Children.Add(new ConstellationOpp.EnregistrementListNodeViewModel(idEnregistrementList));
      }
      foreach (int idOeuvreSub in idOeuvreList)
      {
        // The same list is shared down the recursion. The id is pushed before the call and removed
        // after it, so on return the prefix again has prefixLength elements for the next sibling.
        idOppConstellationPrefixList.Add(idOeuvreSub);
        treeViewItem.Children.Add(GetOppNodeViewModel(hierarchieOppData, idOppConstellationPrefixList));
        idOppConstellationPrefixList.RemoveAt(prefixLength);
      }

      return treeViewItem;
    }

    protected override void ClearImplementation()
    {
    }

    public OeuvreEnregistrementsOppViewModel(int IdOpp)
    {
      // Reload runs in the constructor and reads m_IdOpp, so the field must be set first.
      m_IdOpp = IdOpp;
      Reload();
    }
  }
}
