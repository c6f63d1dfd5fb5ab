/*
 * Provides the ventilation tree for the Isu list and the list view model that hosts it. Apply
 * turns the ventilator's path of chosen nodes (m_Path) into filters. Reload rebuilds the displayed
 * tree from a server result: first the chosen path as a nested chain, then one group per
 * ventilation category under its deepest node. IsuListWithVentilator pairs an IsuListViewModel
 * with this ventilator and fetches pages and ventilation counts together through the lot service.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Lot;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{

    public class IsuVentilateurViewModel : VentilateurViewModel<IsuVentilationType, IsuQuery, IsuVentilator>
    {

        public IsuVentilateurViewModel(IsuQuery query)
            : base(query)
        {

        }

        /// <summary>
        /// Builds a new IsuQuery from lotQuery and sets one ventilation filter per path node. For
        /// single-valued types, a later node of the same type overwrites an earlier one, while
        /// RaisonInaccessibilité nodes accumulate in a list. The cast on each Id must match the
        /// node's type: an IdLot node must hold a boxed int, for example, or the unboxing throws
        /// InvalidCastException.
        /// </summary>
        public override IsuQuery Apply(IsuQuery lotQuery)
        {
            IsuQuery query = new IsuQuery(lotQuery);
            foreach(var nodeId in m_Path)
            {
                switch(nodeId.VentilationType)
                {
                    case IsuVentilationType.IdLot:
                        query.VentilationIdLot = (int)nodeId.Id;
                        break;

                    case IsuVentilationType.IdDisponibilite:
                        query.VentilationIdDisponibilite = (byte)nodeId.Id;
                        break;

                    case IsuVentilationType.HasTDM:
                        query.VentilationHasTDM = (bool)nodeId.Id;
                        break;

                    case IsuVentilationType.HasCouverture:
                        query.VentilationHasCouverture = (bool)nodeId.Id;
                        break;

                    case IsuVentilationType.HasCommunication:
                        query.VentilationHasCommunication = (bool)nodeId.Id;
                        break;

                    case IsuVentilationType.Distributeur:
                        query.VentilationDistributeur = (string)nodeId.Id;
                        break;

                    case IsuVentilationType.RaisonInaccessibilité:
                        query.VentilationRaisonInaccessibilité.Add((RaisonInaccessibilité)nodeId.Id);
                        break;

                    case IsuVentilationType.DateLivraison:
                        query.VentilationDateLivraison = (string)nodeId.Id;
                        break;

                    // Any type not handled above throws, so a new IsuVentilationType member needs
                    // a case here and in AddExistingVentilationPath.
                    default:
                        throw new Exception(String.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
                }
            }

            return query;
        }

        /// <summary>
        /// Rebuilds the chosen path as a chain of expanded nodes under rootChildren and returns the
        /// collection where new choices go. With path nodes for lot 12 and then HasTDM true, it
        /// adds "Liste complète" (PathIndex 0) &gt; "12" (1) &gt; "oui" (2) and returns the
        /// children of "oui". An empty path returns rootChildren unchanged, with no root node
        /// added.
        /// </summary>
        private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
        {
            if (m_Path.Count == 0) return rootChildren;

            var instanceData = ClientLayer.InstanceData.Instance;

            int index = 0;
            // The root node carries no NodeId, only PathIndex 0, unlike every path node after it.
            var currentNode = new VentilateurNode<IsuVentilationType>(m_Command)
                                        {
                                            Text = "Liste complète",
                                            IsExpanded = true,
                                            PathIndex = index++
                                        };
            rootChildren.Add(currentNode);

            foreach (var nodeId in m_Path)
            {
                var vNode = new VentilateurNode<IsuVentilationType>(m_Command)
                                        {
                                            NodeId = nodeId,
                                            IsExpanded = true,
                                            PathIndex = index++
                                        };
                switch (nodeId.VentilationType)
                {
                    case IsuVentilationType.IdLot:
                        // Lot id 0 is displayed as "Aucun", matching the label used for the 0
                        // group in Reload.
                        vNode.Text = (int)nodeId.Id == 0 ? "Aucun" : ((int)nodeId.Id).ToString();
                        break;
                    case IsuVentilationType.IdDisponibilite:
                        vNode.Text = instanceData.Enregistrement.GetDisponibiliteLibelle((byte)nodeId.Id);
                        break;
                    case IsuVentilationType.HasTDM:
                        vNode.Text = (bool)nodeId.Id ? "oui" : "non";
                        break;
                    case IsuVentilationType.HasCouverture:
                        vNode.Text = (bool)nodeId.Id ? "oui" : "non";
                        break;
                    case IsuVentilationType.HasCommunication:
                        vNode.Text = (bool)nodeId.Id ? "oui" : "non";
                        break;
                    case IsuVentilationType.Distributeur:
                        vNode.Text = (string)nodeId.Id;
                        break;
                    case IsuVentilationType.RaisonInaccessibilité:
                        vNode.Text = EnregistrementVentilateurViewModel.GetLibelle((RaisonInaccessibilité)nodeId.Id);
                        break;
                    case IsuVentilationType.DateLivraison:
                        vNode.Text = (string)nodeId.Id;
                        break;

                    default:
                        throw new Exception(String.Format("Unknown ventilationtype {0} {1}", nodeId.VentilationType, nodeId.Id));
                }

                // Each node is nested under the previous one, so the chain's depth equals the path
                // length plus one.
                currentNode.Children.Add(vNode);
                currentNode = vNode;
            }
            return currentNode.Children;
        }

        /// <summary>
        /// Clears Items first, so a null ventilator leaves an empty tree. Otherwise the path is
        /// redrawn, and the returned collection receives one group per category in the fixed order
        /// below. That collection is either the deepest path node's children or Items itself. Each
        /// group is built from the ventilator's counts and its TotalCount.
        /// </summary>
        public override void Reload(IsuVentilator ventilator)
        {
            ICollection<VentilateurNodeBase> itemCollection = Items;
            itemCollection.Clear();

            if (ventilator == null) return;

            itemCollection = AddExistingVentilationPath(itemCollection);

            var instanceData = ClientLayer.InstanceData.Instance;

            // Every label formatter renders "value (count)". For IdLot, id 0 becomes "Aucun
            // (count)", so id 0 with 5 items gives "Aucun (5)".
            AppendVentilateurNode<IsuVentilationType, int>(m_Command, itemCollection, ventilator.TotalCount, IsuVentilationType.IdLot, ventilator.IdLot, "N° de lot", "N° de lot",
                (idLot => idLot.Id == 0 ? String.Format("Aucun ({1})", idLot.Id, idLot.Count) : String.Format("{0} ({1})", idLot.Id, idLot.Count)));

            AppendVentilateurNode<IsuVentilationType, byte>(m_Command, itemCollection, ventilator.TotalCount, IsuVentilationType.IdDisponibilite, ventilator.IdDisponibilite, "Disponibilité", "Disponibilités",
                (idDisponibilite => String.Format("{0} ({1})", instanceData.Enregistrement.GetDisponibiliteLibelle(idDisponibilite.Id), idDisponibilite.Count)));

            AppendVentilateurNode<IsuVentilationType, bool>(m_Command, itemCollection, ventilator.TotalCount, IsuVentilationType.HasTDM, ventilator.HasTDM, "TDM", "TDMs",
                (has => String.Format("{0} ({1})", (has.Id ? "oui" : "non"), has.Count)));

            AppendVentilateurNode<IsuVentilationType, bool>(m_Command, itemCollection, ventilator.TotalCount, IsuVentilationType.HasCouverture, ventilator.HasCouverture, "Couverture", "Couvertures",
                (has => String.Format("{0} ({1})", (has.Id ? "oui" : "non"), has.Count)));

            AppendVentilateurNode<IsuVentilationType, bool>(m_Command, itemCollection, ventilator.TotalCount, IsuVentilationType.HasCommunication, ventilator.HasCommunication, "Communication", "Communications",
                (has => String.Format("{0} ({1})", (has.Id ? "oui" : "non"), has.Count)));

            // A null or empty distributor shows as "?"; DateLivraison below does the same.
            AppendVentilateurNode<IsuVentilationType, string>(m_Command, itemCollection, ventilator.TotalCount, IsuVentilationType.Distributeur, ventilator.Distributeur, "Distributeur", "Distributeur",
                (distributeur => String.Format("{0} ({1})", String.IsNullOrEmpty(distributeur.Id) ? "?" : distributeur.Id, distributeur.Count)));

            AppendVentilateurNode<IsuVentilationType, RaisonInaccessibilité>(m_Command, itemCollection, ventilator.TotalCount, IsuVentilationType.RaisonInaccessibilité, ventilator.RaisonInaccessibilité, "Accessibilité", "Accessibilités",
                (raisonInaccessibilité => String.Format("{0} ({1})", EnregistrementVentilateurViewModel.GetLibelle(raisonInaccessibilité.Id), raisonInaccessibilité.Count)));

            AppendVentilateurNode<IsuVentilationType, string>(m_Command, itemCollection, ventilator.TotalCount, IsuVentilationType.DateLivraison, ventilator.DateLivraison, "Date de livraison", "Dates de livraison",
                (dateL => string.Format("{0} ({1})", string.IsNullOrEmpty(dateL.Id) ? "?" : dateL.Id, dateL.Count)));
        }
    }

    public class IsuListWithVentilator : ListWithVentilateurViewModel<IsuQuery, IsuListViewModel, IsuListViewModel.ItemViewModel, LotIsuListData, IsuOrderBy, IsuVentilator, IsuVentilateurViewModel>
    {
        /// <summary>
        /// The same query seeds both the ventilator and the first search, which runs during
        /// construction.
        /// </summary>
        public IsuListWithVentilator(IsuQuery queryModel, bool forPanier, bool withFlux, bool forScanneriste, SortParam<IsuOrderBy>[] defaultSort = null)
            : base(new IsuListViewModel(forPanier, withFlux, forScanneriste, defaultSort), new IsuVentilateurViewModel(queryModel)) {
            this.Search(queryModel);
        }

        /// <summary>
        /// Opens a lot service proxy for one call and disposes the holder when it returns. The
        /// list's current sort is passed, the page length is the list's cache block size, and
        /// ventilation groups are requested ordered by count.
        /// </summary>
        protected override VentilatedResultList<LotIsuListData, IsuVentilator> LoadAndVentilate(IsuQuery query, int startIndex)
        {
            using (ServiceHolder<ILotService> serviceHolder = ServiceFactory.CreateService<ILotService>())
                return serviceHolder.Proxy.SearchAndVentilateIsu(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, VentilateOrderBy.Count);
        }
    }
}
