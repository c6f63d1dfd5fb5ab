/*
 * Builds the ventilation tree for automatic-flow enregistrement searches and turns the chosen path
 * back into a query. Reload clears Items and rebuilds the chosen path as a chain of expanded nodes
 * under a "Liste complète" root. It then appends one group per ventilation type below the deepest
 * path node, each entry labelled with its value and count. Apply builds a new query from the
 * incoming one and narrows it step by step along the path. It handles IdLot and
 * RaisonInaccessibilité and throws on any other type.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Isu;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoEnregistrementVentilateurViewModel : VentilateurViewModel<VentilationType, FluxAutoEnregistrementQuery, FluxAutoEnregistrementVentilator>
    {
        public FluxAutoEnregistrementVentilateurViewModel(FluxAutoEnregistrementQuery query)
            : base(query)
        {

        }

        /// <summary>
        /// Path steps are applied in order. IdLot overwrites, so the last lot step wins, while each
        /// RaisonInaccessibilité step is added to the collection. For example, the path [IdLot 12,
        /// reason A, reason B] sets VentilationIdLot to 12 and adds A then B.
        /// </summary>
        public override FluxAutoEnregistrementQuery Apply(FluxAutoEnregistrementQuery isuQuery)
        {
            var result = new FluxAutoEnregistrementQuery(isuQuery);
            foreach (var item in m_Path)
            {
                switch (item.VentilationType)
                {
                    case VentilationType.IdLot:
                        result.VentilationIdLot = (int)item.Id;
                        break;
                    case VentilationType.RaisonInaccessibilité:
                        result.VentilationRaisonInaccessibilité.Add((RaisonInaccessibilité) item.Id);
                        break;
                    default:
                        // The message carries both the type and the id of the step that could not
                        // be applied.
                        throw new System.Exception(string.Format("Unknown ventilationtype {0} {1}", item.VentilationType, item.Id));
                }
            }
            return result;
        }

        /// <summary>
        /// With an empty path, rootChildren is returned unchanged and the groups go at the top
        /// level. Otherwise a "Liste complète" node gets PathIndex 0 and each step is nested under
        /// the previous one with PathIndex 1, 2 and so on. The deepest node's children are
        /// returned, so a two-step path yields root(0) &gt; step(1) &gt; step(2) with the groups
        /// added under step(2).
        /// </summary>
        private ICollection<VentilateurNodeBase> AddExistingVentilationPath(ICollection<VentilateurNodeBase> rootChildren)
        {
            if (m_Path.Count == 0)
                return rootChildren;
            var instanceData = ClientLayer.InstanceData.Instance;

            var pathIndex = 0;

            VentilateurNode<VentilationType> next = new VentilateurNode<VentilationType>( m_Command )
                                                        {
                                                            Text = "Liste complète",
                                                            IsExpanded = true,
                                                            PathIndex = pathIndex++
                                                        };
            rootChildren.Add(next);
            foreach( var item in m_Path )
            {
                // Each path node keeps its step as NodeId and is expanded so the whole chosen path
                // shows open.
                var nextMirror = new VentilateurNode<VentilationType>( m_Command)
                                     {
                                         NodeId = item,
                                         IsExpanded = true,
                                         PathIndex = pathIndex++
                                     };
                // For each case, the runtime type of Id must match its cast (byte, int,
                // IdLibelle<int>, DateTime, byte, RaisonInaccessibilité), or an
                // InvalidCastException is thrown.
                switch( item.VentilationType )
                {
                    case VentilationType.IdTypeLot:
                        nextMirror.Text = instanceData.Lot.GetType((byte)item.Id);
                        break;
                    case VentilationType.IdLot:
                        nextMirror.Text = Constants.Lot.Lot.NoCalipse((int)item.Id);
                        break;
                    case VentilationType.IdUtilisateurCreationLot:
                        nextMirror.Text = ((IdLibelle<int>)item.Id).Libelle;
                        break;
                    case VentilationType.IdUtilisateurRedacteur:
                        nextMirror.Text = ((IdLibelle<int>)item.Id).Libelle;
                        break;
                    case VentilationType.IdUtilisateurScan:
                        nextMirror.Text = ((IdLibelle<int>)item.Id).Libelle;
                        break;
                    case VentilationType.DateLivraisonPrevue:
                        nextMirror.Text = ((System.DateTime)item.Id).ToDisplayWeekdayDate();
                        break;
                    case VentilationType.IdIndicateurAvancement:
                        // The dictionary indexer throws KeyNotFoundException if the id has no
                        // entry.
                        nextMirror.Text = EnregistrementTableData.IndicateurAvancementDictionary[(byte)item.Id].Libelle;
                        break;
                    case VentilationType.RaisonInaccessibilité:
                        nextMirror.Text = EnregistrementVentilateurViewModel.GetLibelle((RaisonInaccessibilité)item.Id);
                        break;
                    default:
                        throw new System.Exception(string.Format("Unknown ventilationtype {0} {1}", item.VentilationType, item.Id));
                }
                // Moving next to the new node makes the following step nest one level deeper.
                next.Children.Add( nextMirror );
                next = nextMirror;
            }

            return next.Children;
        }

        /// <summary>
        /// Items is cleared first, so a null ventilator leaves an empty tree. Otherwise the path is
        /// rebuilt and eight groups are appended in a fixed order, from lot type to accessibilité.
        /// Each call gets the total count, a singular and a plural heading, and a formatter.
        /// </summary>
        public override void Reload(FluxAutoEnregistrementVentilator ventilator)
        {
            // rootChildren starts as the tree's top level and is replaced by the deepest path
            // node's children.
            ICollection<VentilateurNodeBase> rootChildren = Items;
            rootChildren.Clear();
    
            if (ventilator == null)
                return;
            rootChildren = AddExistingVentilationPath(rootChildren);

            var instanceData = ClientLayer.InstanceData.Instance;

            // Each formatter yields "value (count)". For example, a lot-type entry with Count 7
            // gives its type name followed by " (7)".
            AppendVentilateurNode(m_Command, rootChildren, ventilator.TotalCount, VentilationType.IdTypeLot, ventilator.IdTypeLot,
                "Type de lot", "Types de lot", typeLot => string.Format("{0} ({1})", instanceData.Lot.GetType(typeLot.Id), typeLot.Count));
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
