/*
 * Turns the ventilator's drill-down path (m_Path, from the base class) into query filters and into
 * a tree of nodes. Apply copies a query and sets one filter per path node by ventilation type.
 * Reload rebuilds Items from a server ventilator. It first adds the chosen path as a chain of
 * expanded nodes under "Liste complète", then adds one group per ventilation type under the
 * deepest node. Both switches handle the same nine types and throw on any other, so a new type has
 * to be added to Apply, to AddExistingVentilationPath and to Reload.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Isu;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels.Commands;


namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
  public class IsuVentilateurViewModel : VentilateurViewModel<VentilationType, IsuQuery, IsuVentilator>
  {
    public IsuVentilateurViewModel(IsuQuery query)
      : base(query)
    {
    }

    public override IsuQuery Apply(IsuQuery isuQuery)
    {
      // Filters are set on a copy so the query passed in stays unfiltered. Example: path [IdLot
      // 42, DateLivraisonPrevue d] yields a copy with IdLot 42 and VentilationDateLivraisonPrevu
      // d.
      var clonedQuery = new IsuQuery(isuQuery);
      foreach (VentilateurNodeId<VentilationType> nodeId in m_Path)
      {
        switch (nodeId.VentilationType)
        {
          case VentilationType.IdTypeLot:
            // Id is a boxed object, so it must hold exactly a byte here; unboxing a boxed int as
            // byte throws InvalidCastException.
            clonedQuery.VentilationIdTypeLot = (byte)nodeId.Id;
            break;
          case VentilationType.IdCategorieLot:
            clonedQuery.VentilationIdCategorieLot = (byte)nodeId.Id;
            break;
          case VentilationType.IdLot:
            // A lot node sets IdLot directly rather than a Ventilation-prefixed field.
            clonedQuery.IdLot = (int)nodeId.Id;
            break;
          case VentilationType.IdUtilisateurCreationLot:
            // User nodes carry an id with its label; only the id goes into the query.
            clonedQuery.VentilationIdUtilisateurCreationLot = ((IdLibelle<int>)nodeId.Id).Id;
            break;
          case VentilationType.IdUtilisateurRedacteur:
            clonedQuery.VentilationIdUtilisateurRedacteur = ((IdLibelle<int>)nodeId.Id).Id;
            break;
          case VentilationType.IdUtilisateurScan:
            clonedQuery.VentilationIdUtilisateurScan = ((IdLibelle<int>)nodeId.Id).Id;
            break;
          case VentilationType.DateLivraisonPrevue:
            clonedQuery.VentilationDateLivraisonPrevu = ((DateTime)nodeId.Id);
            break;
          case VentilationType.IdIndicateurAvancement:
            clonedQuery.VentilationIdIndicateurAvancement = (byte)nodeId.Id;
            break;
          case VentilationType.RaisonInaccessibilité:
            // Reasons are added to a collection rather than assigned, so several reason nodes in
            // the path all apply.
            clonedQuery.VentilationRaisonInaccessibilité.Add((RaisonInaccessibilité)nodeId.Id);
            break;
          default:
            throw new Exception(string.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
        }
      }
      return clonedQuery;
    }

    private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
    {
      // With no drill-down, the groups go straight under the root.
      if (m_Path.Count == 0)
      {
        return rootChildren;
      }

      var instanceData = InstanceData.Instance;
      var pathIndex = 0;

      // The root node takes PathIndex 0 and each path node takes the next index; a path [a, b]
      // gives a index 1 and b index 2.
      var parentNode = new VentilateurNode<VentilationType>(m_Command) { Text = "Liste complète", IsExpanded = true, PathIndex = pathIndex++ };
      rootChildren.Add(parentNode);

      foreach (var nodeId in m_Path)
      {
        // Each path node keeps its NodeId and is given the display text for its id in the switch
        // below.
        var currentNode = new VentilateurNode<VentilationType>(m_Command) { NodeId = nodeId, IsExpanded = true, PathIndex = (pathIndex++) };
        switch (nodeId.VentilationType)
        {
          case VentilationType.IdTypeLot:
            currentNode.Text = instanceData.Lot.GetType((byte)nodeId.Id);
            break;
          case VentilationType.IdCategorieLot:
            currentNode.Text = instanceData.Lot.GetCategorie((byte)nodeId.Id);
            break;
          case VentilationType.IdLot:
            currentNode.Text = Constants.Lot.Lot.NoCalipse((int)nodeId.Id);
            break;
          case VentilationType.IdUtilisateurCreationLot:
            currentNode.Text = ((IdLibelle<int>)nodeId.Id).Libelle;
            break;
          case VentilationType.IdUtilisateurRedacteur:
            currentNode.Text = ((IdLibelle<int>)nodeId.Id).Libelle;
            break;
          case VentilationType.IdUtilisateurScan:
            currentNode.Text = ((IdLibelle<int>)nodeId.Id).Libelle;
            break;
          case VentilationType.DateLivraisonPrevue:
            currentNode.Text = ((DateTime)nodeId.Id).ToDisplayWeekdayDate();
            break;
          case VentilationType.IdIndicateurAvancement:
            // The dictionary indexer throws KeyNotFoundException if the indicator id is not in the
            // table.
            currentNode.Text = EnregistrementTableData.IndicateurAvancementDictionary[(byte)nodeId.Id].Libelle;
            break;
          case VentilationType.RaisonInaccessibilité:
            currentNode.Text = EnregistrementVentilateurViewModel.GetLibelle((RaisonInaccessibilité)nodeId.Id);
            break;
          default:
            throw new Exception(string.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
        }

        parentNode.Children.Add(currentNode);
        // Each node nests inside the previous one, giving a single chain from the root down to the
        // last filter.
        parentNode = currentNode;
      }

      // Returns the deepest node's children, so the groups appended in Reload sit under the last
      // chosen filter.
      return parentNode.Children;
    }

    public override void Reload(IsuVentilator ventilator)
    {
      // Items is cleared even when ventilator is null, which leaves an empty tree.
      ICollection<VentilateurNodeBase> rootChildren = Items;
      rootChildren.Clear();
      if (ventilator == null)
      {
        return;
      }
      rootChildren = AddExistingVentilationPath(rootChildren);

      var instanceData = InstanceData.Instance;

      // Each call adds the group for one ventilation type, with singular and plural titles and a
      // formatter giving "label (count)". For example, a lot type with 12 rows shows its type name
      // followed by "(12)".
      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdTypeLot, ventilator.IdTypeLot,
        "Type de lot", "Types de lot", typeLot => string.Format("{0} ({1})", instanceData.Lot.GetType(typeLot.Id), typeLot.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdCategorieLot, ventilator.IdCategorieLot,
        "Categorie du lot", "Catégorie du lot", categorieLot => string.Format("{0} ({1})", instanceData.Lot.GetCategorie(categorieLot.Id), categorieLot.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdLot, ventilator.IdLot,
        "Lot", "Lots", lot => string.Format("{0} ({1})", Constants.Lot.Lot.NoCalipse(lot.Id), lot.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdUtilisateurCreationLot, ventilator.UtilisateurCreationLot,
        "CRE", "CREs", utilisateurCreationLot => string.Format("{0} ({1})", utilisateurCreationLot.Id.Libelle, utilisateurCreationLot.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdUtilisateurRedacteur, ventilator.UtilisateurRedacteur,
        "Rédacteur", "Rédacteurs", utilisateurRedaction => string.Format("{0} ({1})", utilisateurRedaction.Id.Libelle, utilisateurRedaction.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdUtilisateurScan, ventilator.UtilisateurScan,
        "Scannériste", "Scannéristes", utilisateurScan => string.Format("{0} ({1})", utilisateurScan.Id.Libelle, utilisateurScan.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.DateLivraisonPrevue, ventilator.DateLivraisonPrevue,
        "Date de livraison prévu", "Dates de livraison prévu", date => string.Format("{0} ({1})", date.Id.ToDisplayWeekdayDate(), date.Count));
      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdIndicateurAvancement, ventilator.IdIndicateurAvancement,
        "Indicateur d'avancement", "Indicateurs d'avancement", indicateurAvancement => string.Format("{0} ({1})", EnregistrementTableData.IndicateurAvancementDictionary[indicateurAvancement.Id].Libelle, indicateurAvancement.Count));

      AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.RaisonInaccessibilité, ventilator.RaisonInaccessibilité,
        "Accessibilité", "Accessibilités", raisonInaccessibilité => string.Format("{0} ({1})", EnregistrementVentilateurViewModel.GetLibelle(raisonInaccessibilité.Id), raisonInaccessibilité.Count));

    }
  }
}
