/*
 * Drives the facet tree of the douchage search. The facet values chosen so far in m_Path become
 * filters on the query and also form the top of the tree, and the counts returned by a search fill
 * in the rest. Apply builds a new query and writes one ventilation field for each path node.
 * Reload clears Items, rebuilds the chosen path as a chain of expanded nodes, then adds one facet
 * group per type under the deepest node. Both switches and the list of AppendVentilateurNode calls
 * cover the same thirteen types, so a new type has to be added in all three places.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using InstanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class RechercheDouchageVentilateurViewModel : VentilateurViewModel<RechercheDouchageVentilationType, RechercheDouchageQuery, RechercheDouchageVentilator>
    {
        public RechercheDouchageVentilateurViewModel(RechercheDouchageQuery query)
            : base(query)
        {
            
        }
        public override RechercheDouchageQuery Apply(RechercheDouchageQuery rdQuery)
        {
            // The filters are written on ret, a new query built from rdQuery, and ret is what is
            // returned.
            var ret = new RechercheDouchageQuery(rdQuery);

            // Nodes are applied in path order, so when two nodes share a type the later value
            // wins. An empty path leaves every ventilation field as the constructor set it.
            foreach (var node in m_Path)
            {
                switch (node.VentilationType)
                {
                    case RechercheDouchageVentilationType.Flux:
                        // Id is boxed, so each cast has to match the exact type the node was
                        // created with, or unboxing throws InvalidCastException.
                        ret.VentilationIdFlux = (byte?)node.Id;
                        break;

                    case RechercheDouchageVentilationType.Marque:
                        ret.VentilationMarque = (string)node.Id;
                        break;

                    case RechercheDouchageVentilationType.Distributeur:
                        ret.VentilationDistributeur = (string)node.Id;
                        break;

                    case RechercheDouchageVentilationType.Source:
                        ret.VentilationSource = (string)node.Id;
                        break;

                    case RechercheDouchageVentilationType.DateParution:
                        // A null date becomes default(DateTime) instead of staying null.
                        // IdDisponibilite and IdUtilisateurCRE likewise fall back to 0.
                        ret.VentilationDateParution = ((DateTime?)node.Id).GetValueOrDefault();
                        break;

                    case RechercheDouchageVentilationType.IdDisponibilite:
                        ret.VentilationIdDisponibilité = ((byte?)node.Id).GetValueOrDefault();
                        break;

                    case RechercheDouchageVentilationType.Collection:
                        ret.VentilationCollection = (string)node.Id;
                        break;

                    case RechercheDouchageVentilationType.IdNiveauComplétude:
                        ret.VentilationIdNiveauComplétude  = (byte?)node.Id;
                        break;

                    case RechercheDouchageVentilationType.LivreEnMain:
                        // Unboxing to bool needs a non-null Id, so the four yes/no facets rely on
                        // path nodes always carrying true or false.
                        ret.VentilationLivreEnMain = (bool)node.Id;
                        break;

                    case RechercheDouchageVentilationType.Couverture:
                        ret.VentilationCouverture = (bool)node.Id;
                        break;

                    case RechercheDouchageVentilationType.QuatrièmeCouverture:
                        ret.VentilationQuatrièmeCouverture = (bool)node.Id;
                        break;

                    case RechercheDouchageVentilationType.TDM:
                        ret.VentilationTDM = (bool)node.Id;
                        break;

                    case RechercheDouchageVentilationType.IdUtilisateurCRE:
                        ret.VentilationIdUtilisateurCRE = ((int?)node.Id).GetValueOrDefault();
                        break;

                    // A type with no case stops the whole Apply with an exception that names both
                    // the type and the id.
                    default: throw new System.Exception(string.Format("Unknown ventilationtype {0} {1}", node.VentilationType, node.Id));
                }
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds the chosen path above the facet groups and returns the collection that the new
        /// groups should be added to.
        /// </summary>
        private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
        {
            // With nothing chosen yet, the facet groups go straight into the root collection.
            if (m_Path.Count == 0)
            {
                return rootChildren;
            }

            var instanceData = InstanceData.Instance;

            int index = 0;

            // The full-list node takes PathIndex 0 and each path node takes the next index. For
            // example, a path of Flux then Marque gives them indexes 1 and 2.
            var childrenList = new VentilateurNode<RechercheDouchageVentilationType>(this.m_Command)
            { 
                Text = "Liste complète" , 
                IsExpanded = true,
                PathIndex = index++
            };

            rootChildren.Add(childrenList);

            foreach (var node in m_Path)
            {
                var newNode = new VentilateurNode<RechercheDouchageVentilationType>(this.m_Command) { NodeId = node, IsExpanded = true, PathIndex = index++};

                switch (node.VentilationType)
                {
                    case RechercheDouchageVentilationType.Flux:
                        // Flux id 0 is shown as néant instead of being looked up in the flux
                        // labels.
                        newNode.Text = ((byte)node.Id == 0) ? "néant" : instanceData.Lot.GetFlux((byte)node.Id);
                        break;

                    case RechercheDouchageVentilationType.Marque:
                        newNode.Text = node.Id.ToString();
                        break;

                    case RechercheDouchageVentilationType.Distributeur:
                        newNode.Text = node.Id.ToString();
                        break;

                    case RechercheDouchageVentilationType.Source:
                        newNode.Text = node.Id.ToString();
                        break;

                    case RechercheDouchageVentilationType.DateParution:
                        newNode.Text = ((DateTime?)node.Id).ToDisplayWeekdayDate();
                        break;

                    case RechercheDouchageVentilationType.IdDisponibilite:
                        newNode.Text = (node.Id == null)
                                           ? "néant"
                                           : instanceData.Enregistrement.GetDisponibiliteLibelle((byte) node.Id);
                        break;

                    case RechercheDouchageVentilationType.Collection:
                        newNode.Text = node.Id.ToString();
                        break;

                    case RechercheDouchageVentilationType.IdNiveauComplétude:
                        // For completeness level the value shown as néant is 255, whereas
                        // disponibilité and CRE use a null id.
                        newNode.Text = ((byte)node.Id == 255) 
                                           ? "néant" 
                                           : instanceData.Enregistrement.NiveauCompletudeData.GetLibelle((byte) node.Id);
                        break;

                    case RechercheDouchageVentilationType.LivreEnMain:
                        // The four yes/no facets display oui or non from the boxed bool.
                        newNode.Text = ((bool)node.Id) ? "oui" : "non";
                        break;

                    case RechercheDouchageVentilationType.Couverture:
                        newNode.Text = ((bool)node.Id) ? "oui" : "non";
                        break;

                    case RechercheDouchageVentilationType.QuatrièmeCouverture:
                        newNode.Text = ((bool)node.Id) ? "oui" : "non";
                        break;

                    case RechercheDouchageVentilationType.TDM:
                        newNode.Text = ((bool)node.Id) ? "oui" : "non";
                        break;

                    case RechercheDouchageVentilationType.IdUtilisateurCRE:
                        newNode.Text = (node.Id == null)
                                           ? "néant"
                                           : instanceData.Systeme.UtilisateurData.GetCode((int)node.Id);
                        break;

                    default: throw new System.Exception(string.Format("Unknown ventilationtype {0} {1}", node.VentilationType, node.Id));
                }

                // Each node is nested under the previous one, so the path shows as a single
                // expanded chain, e.g. Liste complète, then the flux label, then the brand.
                childrenList.Children.Add(newNode);
                childrenList = newNode;
            }

            // Returns the children of the last path node, so the new facet groups appear beneath
            // the latest choice.
            return childrenList.Children;
        }

        public override void Reload(RechercheDouchageVentilator ventilator)
        {
            // Items is cleared in place. rootChildren starts as that same collection and may then
            // be moved to a deeper node's children.
            ICollection<VentilateurNodeBase> rootChildren = this.Items;
            rootChildren.Clear();

            // A null ventilator leaves the tree empty, without even the chosen path.
            if (ventilator == null)
            {
                return;
            }

            rootChildren = AddExistingVentilationPath(rootChildren);

            var instanceData = InstanceData.Instance;
            // One group is added per type, in a fixed order, each labelled "value (count)", so a
            // brand with 12 hits shows as "X (12)". Flux 0, completeness 255 and a null
            // disponibilité or CRE display as Néant or néant.
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.Flux, ventilator.IdFlux, "Flux", "Flux", data => string.Format("{0} ({1})", (data.Id != 0u) ? instanceData.Lot.GetFlux(data.Id) : "Néant", data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.Marque, ventilator.Marque, "Marque", "Marques", data => string.Format("{0} ({1})", data.Id, data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.Distributeur, ventilator.Distributeur, "Distributeur", "Distributeurs", data => string.Format("{0} ({1})", data.Id, data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.Source, ventilator.Source, "Source", "Sources", data => string.Format("{0} ({1})", data.Id, data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.DateParution, ventilator.DateParution, "Date de parution", "Dates de parution", data => string.Format("{0} ({1})", data.Id.ToDisplayDateList(), data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.IdDisponibilite, ventilator.IdDisponibilité, "Disponibilité", "Disponibilités", data => string.Format("{0} ({1})", (data.Id != null) ? instanceData.Enregistrement.GetDisponibiliteLibelle(data.Id.Value) : "Néant", data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.Collection, ventilator.Collection, "Collection", "Collections", data => string.Format("{0} ({1})", data.Id, data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.IdNiveauComplétude, ventilator.IdNiveauComplétude, "Niveau de complétude", "Niveaux de complétude", data => string.Format("{0} ({1})", (data.Id != 255) ? instanceData.Enregistrement.NiveauCompletudeData.GetLibelle(data.Id) : "Néant", data.Count));
            // The yes/no facets render oui or non and use the same text for their singular and
            // plural titles.
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.LivreEnMain, ventilator.LivreEnMain, "Livre en main", "Livre en main", data => string.Format("{0} ({1})", data.Id ? "oui" : "non", data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.Couverture, ventilator.Couverture, "Couverture", "Couverture", data => string.Format("{0} ({1})", data.Id ? "oui" : "non", data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.QuatrièmeCouverture, ventilator.QuatrièmeCouverture, "4e couverture", "4e couverture", data => string.Format("{0} ({1})", data.Id ? "oui" : "non", data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.TDM, ventilator.TDM, "TDM", "TDM", data => string.Format("{0} ({1})", data.Id ? "oui" : "non", data.Count));
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, RechercheDouchageVentilationType.IdUtilisateurCRE, ventilator.IdUtilisateurCRE, "CRE", "CRE", data => string.Format("{0} ({1})", (data.Id != null) ? instanceData.Systeme.UtilisateurData.GetCode(data.Id.Value) : "néant", data.Count));
        }
    }
}
