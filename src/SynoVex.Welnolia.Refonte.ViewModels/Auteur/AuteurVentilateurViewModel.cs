/*
 * Turns a drill-down path of breakdown choices into search filters, and into a tree of nodes for
 * display. Apply starts from the incoming author query and goes through each entry of the
 * inherited m_Path in order, replacing the matching filter with that entry's single id. Reload
 * rebuilds the inherited Items. It first lays the existing path out as a chain of expanded nodes
 * under a "Liste complète" root, then hangs one grouping per breakdown kind, built from the
 * ventilator's counts, under the deepest path node. Labels for ids come from the shared
 * InstanceData lookups, and Apply and AddExistingVentilationPath handle the same ten kinds.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Auteur;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using AuteurQuery = SynoVex.Welnolia.Refonte.Search.Auteur.AuteurQuery;
using AccesTypeType = SynoVex.Welnolia.Refonte.ClientLayer.Auteur.VentilationType;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurVentilateurViewModel : VentilateurViewModel<VentilationType, AuteurQuery, AuteurVentilator>
    {
        public AuteurVentilateurViewModel(AuteurQuery query) : base(query) { }

        /// <summary>
        /// Returns a new AuteurQuery built from the given one, with one filter narrowed per path
        /// entry; kinds absent from the path keep the input's values. Example: a path of [IdSexe 2,
        /// IdSource 5] yields IdSexe = {2} and IdSource = {5}, with every other filter as passed
        /// in. If the path holds two entries of the same kind, the later one wins, because each
        /// case clears before adding.
        /// </summary>
        public override AuteurQuery Apply(AuteurQuery auteurQuery)
        {
            var newQuery = new AuteurQuery(auteurQuery);

            foreach (var node in m_Path)
            {
                switch (node.VentilationType)
                {
                    case AccesTypeType.IdCategorie:
                        // Clearing first makes the path replace the filter rather than add to it;
                        // without it, ids already in the input query would stay alongside the
                        // path's id and widen the search.
                        newQuery.IdCategorie.Clear(); 
                        // node.Id is cast to each list's own element type: byte, short or int
                        // depending on the filter.
                        newQuery.IdCategorie.Add((byte)node.Id);
                        break;
                    case AccesTypeType.IdCodeContribution:
                        newQuery.IdCodeContribution.Clear();
                        newQuery.IdCodeContribution.Add((short)node.Id);
                        break;
                    case AccesTypeType.IdGenreCollectivite:
                        newQuery.IdGenreCollectivite.Clear();
                        newQuery.IdGenreCollectivite.Add((byte)node.Id);
                        break;
                    case AccesTypeType.IdGenreCongres:
                        newQuery.IdGenreCongres.Clear();
                        newQuery.IdGenreCongres.Add((byte)node.Id);
                        break;
                    case AccesTypeType.IdLangueEcriture:
                        newQuery.IdLangueEcriture.Clear();
                        newQuery.IdLangueEcriture.Add((short)node.Id);
                        break;
                    case AccesTypeType.IdLangueTraduite:
                        newQuery.IdLangueTraduction.Clear();
                        newQuery.IdLangueTraduction.Add((short)node.Id);
                        break;
                    case AccesTypeType.IdNationalite:
                        newQuery.IdNationalite.Clear();
                        newQuery.IdNationalite.Add((int)node.Id);
                        break;
                    case AccesTypeType.IdSexe:
                        newQuery.IdSexe.Clear();
                        newQuery.IdSexe.Add((byte)node.Id);
                        break;
                    case AccesTypeType.IdSource:
                        newQuery.IdSource.Clear();
                        newQuery.IdSource.Add((byte)node.Id);
                        break;
                    case AccesTypeType.Rapprochement:
                        // One path id drives two flags. The id equal to IdRapproche sets Rapproche
                        // true and NonRapproche false, the reverse id does the opposite, and an id
                        // matching neither leaves both false.
                        newQuery.Rapproche = ((byte)node.Id == Constants.Global.Rapprochement.IdRapproche);
                        newQuery.NonRapproche = ((byte)node.Id == Constants.Global.Rapprochement.IdNonRapproche);
                        break;
                    default:
                        // Any kind outside the ten handled cases throws, so a new breakdown kind
                        // must be added both here and in AddExistingVentilationPath.
                        throw new Exception(string.Format("Unknown ventilationtype {0} {1}", node.VentilationType, node.Id));
                }
            }

            return newQuery;
        }

        /// <summary>
        /// Returns the collection under which Reload should append the new groupings. With an empty
        /// path, that is rootChildren itself, untouched. Otherwise a "Liste complète" node is added
        /// with PathIndex 0, each path entry is nested inside the previous one with PathIndex 1..n,
        /// and the deepest node's Children is returned. Example: a path [Catégorie, Sexe] gives
        /// Liste complète(0) → Catégorie(1) → Sexe(2), and the Sexe node's children are returned.
        /// </summary>
        private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
        {
            if (m_Path.Count == 0)
            {
                return rootChildren;
            }

            var instanceData = ClientLayer.InstanceData.Instance;

            var pathIdx = 0;
            // The post-increment gives the root index 0 and leaves the counter at 1 for the first
            // path entry.
            var pathNode = new VentilateurNode<AccesTypeType>(m_Command) {Text = "Liste complète", IsExpanded = true, PathIndex = pathIdx++};
            rootChildren.Add(pathNode);

            foreach (var nodeId in m_Path)
            {
                // IsExpanded is set on every path node so the whole chain shows open down to the
                // new groupings.
                var node = new VentilateurNode<AccesTypeType>(m_Command) { NodeId = nodeId, IsExpanded = true, PathIndex = pathIdx++ };

                switch (nodeId.VentilationType)
                {
                    case AccesTypeType.IdCategorie:
                        node.Text = string.Format("Catégorie: {0}", instanceData.Auteur.GetCategorie((byte)nodeId.Id));
                        break;
                    case AccesTypeType.IdCodeContribution:
                        node.Text = string.Format("Contribution: {0}", instanceData.Auteur.CodeContribution.GetCodeLibelle((short)nodeId.Id));
                        break;
                    case AccesTypeType.IdGenreCollectivite:
                        node.Text = string.Format("Genre de collectivité: {0}", instanceData.Collectivite.GetGenre((byte)nodeId.Id));
                        break;
                    case AccesTypeType.IdGenreCongres:
                        node.Text = string.Format("Genre de congrès: {0}", instanceData.Congres.GetGenre((byte)nodeId.Id));
                        break;
                    case AccesTypeType.IdLangueEcriture:
                        // Both language kinds resolve through the same GetLangue lookup; only the
                        // label prefix differs.
                        node.Text = string.Format("Langue d’expression: {0}", instanceData.Global.GetLangue((short)nodeId.Id));
                        break;
                    case AccesTypeType.IdLangueTraduite:
                        node.Text = string.Format("Langue traduite: {0}", instanceData.Global.GetLangue((short)nodeId.Id));
                        break;
                    case AccesTypeType.IdNationalite:
                        node.Text = string.Format("Nationalité: {0}", instanceData.Global.GetLocalite((int)nodeId.Id));
                        break;
                    case AccesTypeType.IdSexe:
                        node.Text = string.Format("Sexe: {0}", instanceData.Global.GetSexe((byte)nodeId.Id));
                        break;
                    case AccesTypeType.IdSource:
                        node.Text = string.Format("Source: {0}", instanceData.Global.GetSource((byte)nodeId.Id));
                        break;
                    case AccesTypeType.Rapprochement:
                        node.Text = string.Format("Rapprochement: {0}", instanceData.Global.GetRapprochement((byte)nodeId.Id));
                        break;
                    default:
                        throw new Exception(string.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
                }

                // Attach the node, then descend into it, so the next path entry nests one level
                // deeper.
                pathNode.Children.Add(node);
                pathNode = node;
            }

            return pathNode.Children;
        }

        /// <summary>
        /// Clears the tree first, so a null ventilator leaves it empty. Otherwise the groupings go
        /// under the deepest path node, or straight under Items when there is no path. Each
        /// AppendVentilateurNode call passes the kind, the ventilator's counted ids, a singular and
        /// a plural heading, and a formatter. Example: a category item with Count 12 is labelled
        /// "&lt;category label&gt; (12)".
        /// </summary>
        public override void Reload(AuteurVentilator ventilator)
        {
            // rootChildren starts as Items itself, so Clear empties the displayed tree; it is
            // later reassigned to the insertion point returned by AddExistingVentilationPath.
            ICollection<VentilateurNodeBase> rootChildren = Items;
            rootChildren.Clear();
            if (ventilator == null)
            {
                return;
            }

            rootChildren = AddExistingVentilationPath(rootChildren);

            // Captured by every label lambda below, so all labels read from the same lookup
            // instance.
            var instanceData = ClientLayer.InstanceData.Instance;
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdCategorie, ventilator.IdCategorie, 
                "Catégorie", "Catégories", (CountedId<byte> item) => string.Format("{0} ({1})", instanceData.Auteur.GetCategorie(item.Id), item.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdCodeContribution, ventilator.IdCodeContribution, 
                "Contribution", "Contributions", (CountedId<short> item) => string.Format("{0} ({1})", instanceData.Auteur.CodeContribution.GetCodeLibelle(item.Id), item.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdGenreCollectivite, ventilator.IdGenreCollectivite, 
                "Genre de collectivité", "Genres de collectivité", (CountedId<byte> item) => string.Format("{0} ({1})", instanceData.Collectivite.GetGenre(item.Id), item.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdGenreCongres, ventilator.IdGenreCongres, 
                "Genre de congrès", "Genres de congrès", (CountedId<byte> item) => string.Format("{0} ({1})", instanceData.Congres.GetGenre(item.Id), item.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdLangueEcriture, ventilator.IdLangueEcriture, 
                "Langue d’expression", "Langues d'écriture", (CountedId<short> item) => string.Format("{0} ({1})", instanceData.Global.GetLangue(item.Id), item.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdLangueTraduite, ventilator.IdLangueTraduite, 
                "Langue traduite", "Langues traduites", (CountedId<short> item) => string.Format("{0} ({1})", instanceData.Global.GetLangue(item.Id), item.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdNationalite, ventilator.IdNationalite, 
                "Nationalité", "Nationalités", (CountedId<int> item) => string.Format("{0} ({1})", instanceData.Global.GetLocalite(item.Id), item.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdSexe, ventilator.IdSexe, 
                "Sexe", "Sexes", (CountedId<byte> item) => string.Format("{0} ({1})", instanceData.Global.GetSexe(item.Id), item.Count));
            // The Rapprochement grouping reads ventilator.IdRapprochement, and the Source grouping
            // below reads ventilator.Source.
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.Rapprochement, ventilator.IdRapprochement, 
                "Rapprochement", "Rapprochements", (CountedId<byte> item) => string.Format("{0} ({1})", instanceData.Global.GetRapprochement(item.Id), item.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdSource, ventilator.Source, 
                "Source", "Sources", (CountedId<byte> source) => string.Format("{0} ({1})", instanceData.Global.GetSource(source.Id), source.Count));
        }
    }
}
