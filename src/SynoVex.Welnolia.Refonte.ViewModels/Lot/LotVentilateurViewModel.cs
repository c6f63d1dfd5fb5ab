/*
 * Drives the "ventilation" tree of the lot search, which breaks the current result down by type,
 * state, basket, creating user, editorial pole and planned delivery date. Each node the user
 * clicks adds an entry to m_Path, which comes from the base class. Apply turns that path into
 * filters on a copy of a LotQuery. Reload rebuilds the displayed tree from a new LotVentilator. It
 * first rebuilds the chain of nodes already clicked, then attaches the six breakdown groups under
 * the last of them, so that further drilling continues from the current selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.ClientLayer.Lot;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// The generic arguments tie the base tree logic to lot breakdown types, lot queries and the
    /// LotVentilator counts.
    /// </summary>
    public class LotVentilateurViewModel : VentilateurViewModel<LotVentilationType, LotQuery, LotVentilator>
    {
        public LotVentilateurViewModel(LotQuery query)
            : base(query)
        {}

        /// <summary>
        /// Works on a copy built from lotQuery, so the caller's query is left unchanged. Each step
        /// of the path sets one ventilation field. If the same type appears twice, the later step
        /// wins.
        /// </summary>
        public override LotQuery Apply(LotQuery lotQuery)
        {
            LotQuery query = new LotQuery(lotQuery);

            foreach (VentilateurNodeId<LotVentilationType> path in m_Path)
            {
                switch (path.VentilationType)
                {
                    case LotVentilationType.IdType:
                        // The node id is boxed, so each cast must match the type stored for that
                        // breakdown: byte for type and state, int for basket and user, DateTime
                        // for the date.
                        query.VentilationIdType = (byte)path.Id;
                        break;
                    case LotVentilationType.IdEtat:
                        query.VentilationIdEtat = (byte)path.Id;
                        break;
                    case LotVentilationType.IdPanier:
                        query.VentilationIdPanier = (int)path.Id;
                        break;
                    case LotVentilationType.IdUtilisateurCreation:
                        query.VentilationIdUtilisateurCreation = (int)path.Id;
                        break;
                    case LotVentilationType.IdPoleRedaction:
                        // A node with a null id, which means no editorial pole, sets the filter to
                        // 0 instead of leaving it empty.
                        query.VentilationIdPoleRedaction = ((short?)path.Id).GetValueOrDefault();
                        break;
                    case LotVentilationType.DateLivraisonPrevue:
                        query.VentilationDateLivraisonPrevu = (DateTime)path.Id;
                        break;
                    default:
                        // Any breakdown type without a case stops here with an exception rather
                        // than being silently ignored.
                        throw new Exception(String.Format("Unknown ventilationtype {0} {1}", path.VentilationType, path.Id));
                }
            }
            return query;
        }

        /// <summary>
        /// Rebuilds the clicked path as a single chain of expanded nodes and returns the list where
        /// new groups should go. With no path, the root list itself is returned.
        /// </summary>
        private ICollection<VentilateurViewModel.VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurViewModel.VentilateurNodeBase> rootChildren)
        {
            if (m_Path.Count == 0)
            {
                return rootChildren;
            }

            ClientLayer.InstanceData data = ClientLayer.InstanceData.Instance;
            
            int pathIndex = 0;

            // The first node, "Liste complète", gets PathIndex 0. The nodes from the path follow
            // with 1, 2 and so on, so each node knows its depth in the chain.
            VentilateurViewModel.VentilateurNode<LotVentilationType> currentNode = new VentilateurViewModel.VentilateurNode<LotVentilationType>(m_Command) { Text = "Liste complète", IsExpanded = true, PathIndex = pathIndex++ };

            rootChildren.Add(currentNode);
            foreach (VentilateurNodeId<LotVentilationType> path in m_Path)
            {
                // Construction du noeud
                VentilateurViewModel.VentilateurNode<LotVentilationType> vNode = new VentilateurViewModel.VentilateurNode<LotVentilationType>(m_Command)
                {
                    NodeId = path,
                    IsExpanded = true,
                    PathIndex = pathIndex++
                };

                // Labels are resolved from the shared reference data; the basket is shown by its
                // raw id.
                switch (path.VentilationType)
                {
                    case LotVentilationType.IdType:
                        vNode.Text = data.Lot.GetType((byte)path.Id);
                        break;
                    case LotVentilationType.IdEtat:
                        vNode.Text = data.Lot.GetEtat((byte)path.Id);
                        break;
                    case LotVentilationType.IdPanier:
                        vNode.Text = path.Id.ToString();
                        break;
                    case LotVentilationType.IdUtilisateurCreation:
                        vNode.Text = data.Systeme.UtilisateurData.GetCode((int)path.Id);                        
                        break;
                    case LotVentilationType.IdPoleRedaction:
                        // A null pole id is shown as "Aucun rédacteur" instead of being looked up.
                        vNode.Text = path.Id != null ? data.Systeme.Pole.GetLibelle((short)path.Id) : "Aucun rédacteur";
                        break;
                    case LotVentilationType.DateLivraisonPrevue:
                        vNode.Text = DateUtils.ToDisplayWeekdayDate((DateTime)path.Id);
                        break;
                    default:
                        throw new Exception(String.Format("Unknown ventilationtype {0} {1}", path.VentilationType, path.Id));
                }

                // Ajout du noeud
                currentNode.Children.Add(vNode);
                // Moving currentNode down makes the next step a child of this one. For a path of
                // state 2 then basket 15, the chain is Liste complète, then the state label, then
                // "15", and the children of "15" are returned.
                currentNode = vNode;
            }
            // New breakdown groups attach under the deepest clicked node, or under "Liste
            // complète" only when that is the last node.
            return currentNode.Children;
        }
        
        /// <summary>
        /// Items is cleared first, so a null ventilator leaves an empty tree.
        /// </summary>
        public override void Reload(LotVentilator ventilator)
        {
            ICollection<VentilateurViewModel.VentilateurNodeBase> children = this.Items;
            
            children.Clear();

            if (ventilator == null)
            {
                return;
            }

            // En cas de sélection, on affiche l'arbre des clics de l'utilisateur
            children = AddExistingVentilationPath(children);

            ClientLayer.InstanceData data = ClientLayer.InstanceData.Instance;

            // The six groups are appended in a fixed order. Each label shows the resolved name
            // followed by its count in brackets, for example "Ouvert (12)", and each group also
            // receives the overall TotalCount.
            VentilateurViewModel.AppendVentilateurNode(m_Command, children, ventilator.TotalCount, LotVentilationType.IdType, ventilator.IdType,
                                 "Type de lot", "Types de lot", typeLot => string.Format("{0} ({1})", data.Lot.GetType(typeLot.Id), typeLot.Count));
            VentilateurViewModel.AppendVentilateurNode(m_Command, children, ventilator.TotalCount, LotVentilationType.IdEtat, ventilator.IdEtat,
                                 "Etat", "Etats", etat => string.Format("{0} ({1})", data.Lot.GetEtat(etat.Id), etat.Count));
            VentilateurViewModel.AppendVentilateurNode(m_Command, children, ventilator.TotalCount, LotVentilationType.IdPanier, ventilator.IdPanier,
                                 "N° Panier", "N° Panier", panier => string.Format("{0} ({1})", panier.Id, panier.Count));
            VentilateurViewModel.AppendVentilateurNode(m_Command, children, ventilator.TotalCount, LotVentilationType.IdUtilisateurCreation, ventilator.IdUtilisateurCreation,
                                 "CRE", "CREs", utilisateurCreationLot => string.Format("{0} ({1})", data.Systeme.UtilisateurData.GetCode(utilisateurCreationLot.Id), utilisateurCreationLot.Count));
            // For pole groups, a null id again shows as "Aucun rédacteur". Here the label comes
            // from data.Lot.GetPole, whereas the path nodes use data.Systeme.Pole.GetLibelle.
            VentilateurViewModel.AppendVentilateurNode(m_Command, children, ventilator.TotalCount, LotVentilationType.IdPoleRedaction, ventilator.IdPoleRedaction,
                                 "Pôle rédaction", "Pôles rédaction", utilisateurRedaction => string.Format("{0} ({1})", utilisateurRedaction.Id != null ? data.Lot.GetPole((short)utilisateurRedaction.Id) : "Aucun rédacteur", utilisateurRedaction.Count));
            VentilateurViewModel.AppendVentilateurNode(m_Command, children, ventilator.TotalCount, LotVentilationType.DateLivraisonPrevue, ventilator.DateLivraisonPrevue,
                                 "Date de livraison prévu", "Dates de livraison prévu", date => string.Format("{0} ({1})", DateUtils.ToDisplayWeekdayDate(date.Id), date.Count));
        }
    }
}
