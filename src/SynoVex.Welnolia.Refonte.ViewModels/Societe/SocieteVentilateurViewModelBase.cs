/*
 * Base view model for the breakdown tree of a company search. Reload rebuilds Items from a
 * SocieteVentilator. It first lays out the drill-down path already chosen (m_Path) as a nested
 * chain under a "Liste complète" node. Under the deepest link of that chain it then adds one group
 * node per criterion that has values (entity type, legal category, status, state, diffuser,
 * followed by, distributor), each with one child per value showing its count. Labels come from the
 * shared InstanceData tables, or from ISocieteService and IUtilisateurService calls for entity
 * references and users. Child nodes get m_Command only when their count is below TotalCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.WCF;
using VentilationType = SynoVex.Welnolia.Refonte.ClientLayer.Societe.VentilationType;
using SynoVex.Welnolia.Refonte.Search.Societe;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public abstract class SocieteVentilateurViewModelBase : VentilateurViewModel<VentilationType, SocieteQuery, SocieteVentilator>
    {
        public SocieteVentilateurViewModelBase(SocieteQuery query) : base(query) { }

        /// <summary>
        /// Rebuilds the chosen path and returns the collection the breakdown groups should go into.
        /// Example: m_Path holding a type then a status gives "Liste complète" (PathIndex 0), then
        /// the type node (1), then the status node (2), and returns the status node's Children.
        /// With an empty path it returns rootChildren unchanged, so the groups sit at the top
        /// level.
        /// </summary>
        ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
        {
            if (m_Path.Count == 0) return rootChildren;
            var tableData = InstanceData.Instance;
            int pathIndex = 0;
            // PathIndex counts up along the chain, so each node records its depth in the path
            // starting from 0.
            var subNode = new VentilateurNode<VentilationType>(m_Command) { Text = "Liste complète", IsExpanded = true, PathIndex = pathIndex++ };
            rootChildren.Add(subNode);
            // Created at most once, only when a diffuser, distributor or followed-by step is met.
            // It is shared by those cases and disposed in the finally block even if a lookup
            // throws.
            ServiceHolder<ISocieteService> societeService = null;
            try
            {
                foreach (var id in m_Path)
                {
                    var node = new VentilateurNode<VentilationType>(m_Command) { NodeId = id, IsExpanded = true, PathIndex = pathIndex++ };
                    switch (id.VentilationType)
                    {
                        case VentilationType.IdTypeEntite:
                            node.Text = string.Format("Type d'entité: {0}", tableData.Global.GetTypeEntite((byte)id.Id));
                            break;
                        case VentilationType.IdCategorieJuridique:
                            node.Text = string.Format("Catégorie juridique: {0}", tableData.ActeurJuridique.GetCategorieJuridique((byte)id.Id));
                            break;
                        case VentilationType.IdStatut:
                            node.Text = string.Format("Statut: {0}", tableData.Global.GetStatut((byte)id.Id));
                            break;
                        case VentilationType.IdEtat:
                            node.Text = string.Format("Etat: {0}", tableData.Global.GetEtat((Etat)id.Id));
                            break;
                        case VentilationType.IdDiffuseur:
                            if (societeService == null) societeService = ServiceFactory.CreateService<ISocieteService>();
                            // Labels a single reference by sending a one-element array and taking
                            // the first label returned.
                            node.Text = string.Format("Diffuseur: {0}", societeService.Proxy.GetLibelles(new[] { (EntiteReference)id.Id })[0]);
                            break;
                        case VentilationType.IdDistributeur:
                            if (societeService == null) societeService = ServiceFactory.CreateService<ISocieteService>();
                            node.Text = string.Format("Distributeur: {0}", societeService.Proxy.GetLibelles(new[] { (EntiteReference)id.Id })[0]);
                            break;
                        case VentilationType.IdSuiviPar:
                            if (societeService == null) societeService = ServiceFactory.CreateService<ISocieteService>();
                            // User names come from a separate IUtilisateurService holder, which is
                            // disposed at the end of this case.
                            using (var serviceHolder = ServiceFactory.CreateService<IUtilisateurService>())
                            {
                                // The user id is read from id.ID, not id.Id. With no value the
                                // step reads "Suivi Par: Aucun". An empty FullName gives "Aucun "
                                // with a trailing space.
                                if (id.ID.HasValue)
                                {
                                    string userFullName = serviceHolder.Proxy.GetUtilisateurInfo(id.ID.Value).FullName;
                                    if (string.IsNullOrEmpty(userFullName))
                                    {
                                        userFullName = "Aucun ";
                                    }

                                    node.Text = string.Format("Suivi Par: {0}", userFullName);
                                }
                                else
                                {
                                    node.Text = "Suivi Par: Aucun";
                                }
                            }
                            break;

                        // An unknown step type throws with the type and value in the message, and
                        // the finally block still disposes the service.
                        default: throw new Exception(string.Format("Unknown ventilationtype {0} {1}", id.VentilationType, id.Id));
                    }
                    // Each step is nested under the previous one, so the path forms a single chain
                    // rather than siblings.
                    subNode.Children.Add(node);
                    subNode = node;
                }
            }
            finally
            {
                if (societeService != null) societeService.Dispose();
            }
            // The deepest node's children are returned, so all breakdown groups hang under the
            // last chosen step.
            return subNode.Children;
        }

        /// <summary>
        /// A null ventilator leaves the tree empty. After the path is built, rootChildren points at
        /// the deepest path node's children rather than at Items.
        /// </summary>
        public override void Reload(SocieteVentilator ventilator)
        {
            ICollection<VentilateurNodeBase> rootChildren = base.Items;
            // Items is cleared before the path is rebuilt, so nodes from a previous ventilator
            // never remain.
            rootChildren.Clear();
            if (ventilator == null) return;
            rootChildren = AddExistingVentilationPath(rootChildren);
            var tableData = InstanceData.Instance;

            #region Reload typeEntité

            // A group is added only when it has values. Its header gets a null command, so it
            // cannot be selected. The number in its text counts distinct values, not results:
            // three types give "3 Types d'entités".
            if (ventilator.IdTypeEntite.Count > 0)
            {
                var node = new VentilateurNode<VentilationType>(null);
                if (ventilator.IdTypeEntite.Count > 1)
                    node.Text = string.Format("{0} Types d'entités", ventilator.IdTypeEntite.Count);
                else
                    node.Text = "1 Type d'entité";
                // The header's NodeId carries only the criterion, with no value.
                node.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdTypeEntite);
                rootChildren.Add(node);

                foreach (var typeEntité in ventilator.IdTypeEntite)
                {
                    // A value whose count equals TotalCount (for example 40 of 40) would not
                    // narrow the results, so it gets no command.
                    var node1 = new VentilateurNode<VentilationType>((typeEntité.Count < ventilator.TotalCount) ? m_Command : null);
                    node1.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdTypeEntite, typeEntité.Id);
                    // Only this group stores the count on the node itself. The other groups put it
                    // in the text only.
                    node1.Count = typeEntité.Count;
                    node1.Text = string.Format("{0} ({1})", tableData.Global.GetTypeEntite(typeEntité.Id), typeEntité.Count);
                    node.Add(node1);
                }
            }
            #endregion

            #region Reload CategorieJuridique

            if (ventilator.IdCategorieJuridique.Count > 0)
            {
                var node = new VentilateurNode<VentilationType>(null);
                if (ventilator.IdCategorieJuridique.Count > 1)
                    node.Text = string.Format("{0} Catégories juridiques", ventilator.IdCategorieJuridique.Count);
                else
                    node.Text = "1 Catégorie juridique";
                node.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdCategorieJuridique);
                rootChildren.Add(node);

                foreach (var categorieJuridique in ventilator.IdCategorieJuridique)
                {
                    var node1 = new VentilateurNode<VentilationType>((categorieJuridique.Count < ventilator.TotalCount) ? m_Command : null);
                    node1.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdCategorieJuridique, categorieJuridique.Id);
                    node1.Text = string.Format("{0} ({1})", tableData.ActeurJuridique.GetCategorieJuridique(categorieJuridique.Id), categorieJuridique.Count);
                    node.Add(node1);
                }
            }
            #endregion

            #region Reload Statut

            if (ventilator.IdStatut.Count > 0)
            {
                {
                    var node = new VentilateurNode<VentilationType>(null);
                    if (ventilator.IdStatut.Count > 1)
                        node.Text = string.Format("{0} Statuts", ventilator.IdStatut.Count);
                    else
                        node.Text = "1 Statut";
                    node.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdStatut);
                    rootChildren.Add(node);

                    foreach (var statut in ventilator.IdStatut)
                    {
                        var node1 = new VentilateurNode<VentilationType>((statut.Count < ventilator.TotalCount) ? m_Command : null);
                        node1.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdStatut, statut.Id);
                        node1.Text = string.Format("{0} ({1})", tableData.Global.GetStatut(statut.Id), statut.Count);
                        node.Add(node1);
                    }
                }
            }
            #endregion

            #region Reload Etat

            if (ventilator.IdEtat.Count > 0)
            {
                var node = new VentilateurNode<VentilationType>(null);
                if (ventilator.IdEtat.Count > 1)
                    node.Text = string.Format("{0} Etats", ventilator.IdEtat.Count);
                else
                    node.Text = "1 Etat";
                node.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdEtat);
                rootChildren.Add(node);

                foreach (var etat in ventilator.IdEtat)
                {
                    var node1 = new VentilateurNode<VentilationType>((etat.Count < ventilator.TotalCount) ? m_Command : null);
                    node1.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdEtat, etat.Id);
                    node1.Text = string.Format("{0} ({1})", tableData.Global.GetEtat((Etat)etat.Id), etat.Count);
                    node.Add(node1);
                }
            }
            #endregion

            // One société service serves both the diffuser and distributor groups. It is created
            // only if one of them has values and is disposed in the finally block.
            ServiceHolder<ISocieteService> societeService = null;
            try
            {

                #region Reload Diffuseur

                if (ventilator.IdDiffuseur.Count > 0)
                {
                    if (societeService == null) societeService = ServiceFactory.CreateService<ISocieteService>();
                    // All labels are fetched in one call. They are matched to values by position,
                    // so this relies on the service returning them in the same order as
                    // IdDiffuseur.
                    var listString = societeService.Proxy.GetLibelles(ventilator.IdDiffuseur.Select(id => id.Id).ToList());
                    var node = new VentilateurNode<VentilationType>(null);
                    if (ventilator.IdDiffuseur.Count > 1)
                        node.Text = string.Format("{0} Diffuseurs", ventilator.IdDiffuseur.Count);
                    else
                        node.Text = "1 Diffuseur";
                    node.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdDiffuseur);

                    rootChildren.Add(node);
                    // idx walks listString in step with the foreach below.
                    int idx = 0;
                    foreach (var diffuseur in ventilator.IdDiffuseur)
                    {
                        var node1 = new VentilateurNode<VentilationType>((diffuseur.Count < ventilator.TotalCount) ? m_Command : null);
                        node1.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdDiffuseur, diffuseur.Id);
                        node1.Text = string.Format("{0} ({1})", listString[idx++], diffuseur.Count);
                        node.Add(node1);
                    }
                }
                #endregion

                #region ReloadSuiviPar

                if (ventilator.IdSuiviPar.Count > 0)
                {
                    var node = new VentilateurNode<VentilationType>(null);
                    if (ventilator.IdSuiviPar.Count > 1)
                        node.Text = string.Format("{0} Suivi par", ventilator.IdSuiviPar.Count);
                    else
                        node.Text = "1 Suivi par";
                    node.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdSuiviPar);
                    rootChildren.Add(node);
                    foreach (var suiviPar in ventilator.IdSuiviPar)
                    {
                        // A new IUtilisateurService holder and one call are made for each follower
                        // value.
                        using (var serviceHolder = ServiceFactory.CreateService<IUtilisateurService>())
                        {
                            var node1 = new VentilateurNode<VentilationType>((suiviPar.Count < ventilator.TotalCount) ? m_Command : null);
                            // Passes suiviPar.Id.Id as a third argument. When the path is rebuilt,
                            // the follower's user is looked up from id.ID.
                            node1.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdSuiviPar, suiviPar.Id, suiviPar.Id.Id);
                            string userFullName = serviceHolder.Proxy.GetUtilisateurInfo(suiviPar.Id.Id).FullName;
                            if (string.IsNullOrEmpty(userFullName))
                            {
                                userFullName = "Aucun ";
                            }

                            node1.Text = string.Format("{0} ({1})", userFullName, suiviPar.Count);
                            node.Add(node1);
                        }
                    }
                }
                #endregion

                #region Reload Distributeur

                // The order of these blocks sets the order of the groups in the tree, so
                // distributors come after "Suivi par".
                if (ventilator.IdDistributeur.Count > 0)
                {
                    if (societeService == null) societeService = ServiceFactory.CreateService<ISocieteService>();
                    // As for diffusers, labels are matched to IdDistributeur by position.
                    var listString = societeService.Proxy.GetLibelles(ventilator.IdDistributeur.Select(id => id.Id).ToList());
                    var node = new VentilateurNode<VentilationType>(null);
                    if (ventilator.IdDistributeur.Count > 1)
                        node.Text = string.Format("{0} Distributeurs", ventilator.IdDistributeur.Count);
                    else
                        node.Text = "1 Distributeur";
                    node.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdDistributeur);
                    rootChildren.Add(node);
                    int idx = 0;
                    foreach (var distributeur in ventilator.IdDistributeur)
                    {
                        var node1 = new VentilateurNode<VentilationType>((distributeur.Count < ventilator.TotalCount) ? m_Command : null);
                        node1.NodeId = new VentilateurNodeId<VentilationType>(VentilationType.IdDistributeur, distributeur.Id);
                        node1.Text = string.Format("{0} ({1})", listString[idx++], distributeur.Count);
                        node.Add(node1);
                    }
                }
                #endregion
            }
            finally
            {
                // Runs whether or not a service call failed, releasing the holder only if it was
                // created.
                if (societeService != null) societeService.Dispose();
            }
        }
    }
}
