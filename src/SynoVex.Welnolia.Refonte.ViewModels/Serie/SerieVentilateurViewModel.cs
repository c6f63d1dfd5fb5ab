/*
 * Drives the drill-down ("ventilation") tree for series searches, in which each step of the
 * drill-down path narrows a SerieQuery to one value of a facet. Apply replays the path in m_Path
 * over a copy of a query to build the narrowed search. Reload rebuilds Items from a
 * SerieVentilator result. It first lays out the current path as a chain of expanded nodes, then
 * hangs one facet group per kind (category, periodicity, status, source, brand, matching) under
 * the deepest node. Labels come from the shared InstanceData lookups, except brand labels, which
 * are fetched from IMarqueService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Serie;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class SerieVentilateurViewModel : VentilateurViewModel<VentilationType, SerieQuery, SerieVentilator>
    {
        public SerieVentilateurViewModel(SerieQuery query)
            : base(query)
        { }

        /// <summary>
        /// The incoming query is not modified. Path nodes are applied in order onto a copy, so a
        /// later node of the same type replaces an earlier one, except for brands, which
        /// accumulate.
        /// </summary>
        public override SerieQuery Apply(SerieQuery serieQuery)
        {
            var newSerieQuery = new SerieQuery(serieQuery);

            foreach (var VentilationNode in m_Path)
            {
                switch (VentilationNode.VentilationType)
                {
                    case VentilationType.IdCategorie:
                        // Each single-valued facet clears its collection before adding, so the
                        // query keeps exactly the value of the last path node of that type.
                        newSerieQuery.IdCategorie.Clear();
                        newSerieQuery.IdCategorie.Add((byte)VentilationNode.Id);
                        break;
                    case VentilationType.IdLangue:
                        newSerieQuery.IdLangue.Clear();
                        newSerieQuery.IdLangue.Add((short)VentilationNode.Id);
                        break;
                    case VentilationType.IdPeriodicite:
                        newSerieQuery.IdPeriodicite.Clear();
                        newSerieQuery.IdPeriodicite.Add((short)VentilationNode.Id);
                        break;
                    case VentilationType.IdSource:
                        newSerieQuery.IdSource.Clear();
                        newSerieQuery.IdSource.Add((byte)VentilationNode.Id);
                        break;
                    case VentilationType.IdRapprochement:
                        // The two flags are set together from one id. At most one becomes true,
                        // and both are false for an id matching neither constant.
                        newSerieQuery.Rapproche = ((byte)VentilationNode.Id == Constants.Global.Rapprochement.IdRapproche);
                        newSerieQuery.NonRapproche = ((byte)VentilationNode.Id == Constants.Global.Rapprochement.IdNonRapproche);
                        break;
                    case VentilationType.IdStatut:
                        newSerieQuery.Gestion.StatutCollection.Clear();
                        newSerieQuery.Gestion.StatutCollection.Add((Constants.Global.Statut)VentilationNode.Id);
                        break;
                    case VentilationType.IdMarque:
                        // Brand ids are appended without clearing, so two brand nodes in the path
                        // leave both ids in VentilationIdMarque.
                        newSerieQuery.VentilationIdMarque.Add((int)VentilationNode.Id);
                        break;
                    default:
                        // A path node whose type has no case here makes the whole query build fail
                        // rather than being ignored.
                        throw new Exception(string.Format("Unknown ventilationtype {0} {1}", VentilationNode.VentilationType, VentilationNode.Id));
                }
            }

            return newSerieQuery;
        }

        /// <summary>
        /// With an empty path, the facets go straight under the root collection. Otherwise a "Liste
        /// complète" node at PathIndex 0 comes first, then one expanded node per path step with
        /// PathIndex 1, 2 and so on, each nested in the previous one. Example: a path of category
        /// then source gives root → category (1) → source (2), and the source node's empty Children
        /// is returned.
        /// </summary>
        ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
        {
            if (m_Path.Count == 0)
                return rootChildren;

            var instanceData = ClientLayer.InstanceData.Instance;

            // j counts every node created, so each node's PathIndex is its depth in the chain.
            int j = 0;
            var actual = new VentilateurNode<VentilationType>(m_Command)
                { Text = "Liste complète", IsExpanded = true, PathIndex = j++ };
            rootChildren.Add(actual);

            foreach (var ventilationInfo in m_Path)
            {
                var newNode = new VentilateurNode<VentilationType>(m_Command)
                    { NodeId = ventilationInfo, IsExpanded = true, PathIndex = j++ };

                switch (ventilationInfo.VentilationType)
                {
                    case VentilationType.IdCategorie:
                        newNode.Text = string.Format("Catégorie: {0}", instanceData.Serie.GetCategorie((byte)ventilationInfo.Id));
                        break;
                    case VentilationType.IdPeriodicite:
                        newNode.Text = string.Format("Périodicité: {0}", instanceData.Serie.GetPeriodicite((short)ventilationInfo.Id));
                        break;
                    case VentilationType.IdSource:
                        newNode.Text = string.Format("Source: {0}", instanceData.Global.GetSource((byte)ventilationInfo.Id));
                        break;
                    case VentilationType.IdMarque:
                        using (var client = ServiceFactory.CreateService<IMarqueService>())
                        {
                            // Brand id 0 gets a fixed label without a service call. Any other id
                            // is looked up through a one-id request, whose result must contain
                            // that id as a key, because the dictionary indexer throws otherwise.
                            newNode.Text = (int)ventilationInfo.Id == 0
                                ? "«Aucun marque»"
                                : client.Proxy.GetFormeLongueReferenceActive(new List<int> { (int)ventilationInfo.Id })[(int)ventilationInfo.Id];
                        }
                        break;
                    case VentilationType.IdRapprochement:
                        newNode.Text = string.Format("Rapprochement: {0}", instanceData.Global.GetRapprochement((byte)ventilationInfo.Id));
                        break;
                    case VentilationType.IdStatut:
                        newNode.Text = string.Format("Statut: {0}", instanceData.Global.GetStatut((byte)ventilationInfo.Id));
                        break;
                    default:
                        throw new Exception(string.Format("Unknown ventilationtype {0} {1}", ventilationInfo.VentilationType, ventilationInfo.Id));
                }

                actual.Children.Add(newNode);
                // Moving actual down one level is what nests each path step inside the previous
                // one instead of making them siblings.
                actual = newNode;
            }

            return actual.Children;
        }


        /// <summary>
        /// Items is cleared first, so a null ventilator leaves the tree empty, without even the
        /// path chain. Otherwise the facet groups are added in a fixed order under the collection
        /// returned for the path, which is the deepest path node's children when a path exists.
        /// </summary>
        public override void Reload(SerieVentilator ventilator)
        {
            ICollection<VentilateurNodeBase> newRoot = Items;
            newRoot.Clear();

            if (ventilator == null)
                return;

            newRoot = AddExistingVentilationPath(newRoot);

            var instanceData = ClientLayer.InstanceData.Instance;
            AppendVentilateurNode(m_Command, newRoot, ventilator.TotalCount,
                                  VentilationType.IdCategorie, ventilator.IdCategorie,
                                  "Catégorie", "Catégories",
                                  categorie => string.Format("{0} ({1})", instanceData.Serie.GetCategorie(categorie.Id), categorie.Count));
            AppendVentilateurNode(m_Command, newRoot, ventilator.TotalCount,
                                  VentilationType.IdPeriodicite, ventilator.IdPeriodicite,
                                  "Periodicité", "Periodicités",
                                  periodicite => string.Format("{0} ({1})", instanceData.Serie.GetPeriodicite(periodicite.Id), periodicite.Count));
            AppendVentilateurNode(m_Command, newRoot, ventilator.TotalCount,
                                  VentilationType.IdStatut, ventilator.IdStatut,
                                  "Statut", "Statuts",
                                  statut => string.Format("{0} ({1})", instanceData.Global.GetStatut(statut.Id), statut.Count));
            AppendVentilateurNode(m_Command, newRoot, ventilator.TotalCount,
                                  VentilationType.IdSource, ventilator.Source,
                                  "Source", "Sources",
                                  source => string.Format("{0} ({1})", instanceData.Global.GetSource(source.Id), source.Count));

            // The brand group is skipped entirely when the ventilator reports no brands, which
            // also avoids a service call with an empty id list.
            if (ventilator.IdMarque.Count > 0)
            {
                // Only the first 300 brand entries are shown, and only their ids are sent to the
                // service. This limits both the request and the number of tree nodes.
                var ventilatorIdMarque = ventilator.IdMarque
                    .Take(300)
                    .ToList();

                var idMarqueList = ventilatorIdMarque
                    .Select(marque => marque.Id)
                    .ToList();

                IDictionary<int, string> idMarqueLibelleDict;
                using (var client = ServiceFactory.CreateService<IMarqueService>())
                {
                    idMarqueLibelleDict = client.Proxy.GetFormeLongueReferenceActive(idMarqueList);
                }

                // Sets the label for id 0 after the service call, so it exists whatever the
                // service returned and replaces any label given for 0. Every other listed id must
                // be present in the dictionary, or the label lambda throws on a missing key.
                idMarqueLibelleDict[0] = "«Aucun marque»";

                AppendVentilateurNode(m_Command, newRoot, ventilator.TotalCount,
                      VentilationType.IdMarque, ventilatorIdMarque,
                      "Marque", "Marques",
                      marque => string.Format("{0} ({1})", idMarqueLibelleDict[marque.Id], marque.Count));
            }

            // Matching is added last, after brands, whether or not the brand group was created.
            AppendVentilateurNode(m_Command, newRoot, ventilator.TotalCount,
                                  VentilationType.IdRapprochement, ventilator.IdRapprochement,
                                  "Rapprochement", "Rapprochements",
                                  rapprochement => string.Format("{0} ({1})", instanceData.Global.GetRapprochement(rapprochement.Id), rapprochement.Count));
        }
    }
}
