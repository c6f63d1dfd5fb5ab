/*
 * Builds a CommercialisationParData for an acteur juridique, département éditorial, marque, série
 * or fiche. The base hierarchy factory supplies the entity's node tree, and the links are split
 * into the entity's own, those inherited from parents and those consolidated from every
 * descendant. The payload overrides load each node's links through GetLiens, which picks a fetch
 * from the base's WhereAreWe level; départements get no payload, so both converters check for
 * null. Inheritance flags from the entity and its parents collect in a dictionary that filters the
 * parents' links, and Reset clears it. Group labels are looked up once per conversion for every
 * node except the entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers
{
    internal class HierarchyCommercialisationFactory : HierarchyDataFactory<HierarchyCommercialisationFactory.Payload>
    {
        #region Fields

        private readonly CommercialisationDataService m_CommercialisationDataService;
        /// <summary>
        /// Rebuilt at each conversion and read by ConsolidateChildLiens, so it must be assigned
        /// before that recursion runs.
        /// </summary>
        private Dictionary<EntiteReference, EntiteReferenceLibelle> m_EntiteReferenceLibelleDict;
        /// <summary>
        /// Maps a link-hierarchy id to its Inclure flag. The first value stored for an id wins
        /// until Reset empties the dictionary.
        /// </summary>
        private readonly Dictionary<int, bool> m_LienHierarchieInclureDict;

        #endregion

        #region Public methods

        /// <summary>
        /// The five overloads differ only in the entity they pass to GetHierarchyData. All of them
        /// share the same conversion.
        /// </summary>
        public CommercialisationParData GetCommercialisationParData(Societe_ActeurJuridique dbActeurJuridique)
        {
            return ConvertToCommercialisationParData(GetHierarchyData(dbActeurJuridique));
        }

        public CommercialisationParData GetCommercialisationParData(Societe_DepartementEditorial dbDepartementEditorial)
        {
            return ConvertToCommercialisationParData(GetHierarchyData(dbDepartementEditorial));
        }

        public CommercialisationParData GetCommercialisationParData(Societe_Marque dbMarque)
        {
            return ConvertToCommercialisationParData(GetHierarchyData(dbMarque));
        }

        public CommercialisationParData GetCommercialisationParData(Serie_Serie dbSerie)
        {
            return ConvertToCommercialisationParData(GetHierarchyData(dbSerie));
        }

        public CommercialisationParData GetCommercialisationParData(Enregistrement_Fiche dbFiche)
        {
            return ConvertToCommercialisationParData(GetHierarchyData(dbFiche));
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The inclusion dictionary starts empty. Reset later clears it again, alongside the base
        /// state.
        /// </summary>
        internal HierarchyCommercialisationFactory(RefonteDataContext refonteDataContext, CommercialisationDataService commercialisationDataService)
            : base(refonteDataContext, Depth.Marque)
        {
            m_CommercialisationDataService = commercialisationDataService;
            m_LienHierarchieInclureDict = new Dictionary<int, bool>();
        }

        #endregion

        /// <summary>
        /// Clearing the flags here stops a reused factory from filtering a new entity's parent
        /// links with an earlier entity's inclusion flags.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            m_LienHierarchieInclureDict.Clear();
        }

        #region Payload related methods

        /// <summary>
        /// The payload holds no label. Labels come from the dictionary built during conversion.
        /// </summary>
        protected override Payload GetPayload(Societe_ActeurJuridique dbActeurJuridique)
        {
            return new Payload
                       {Liens = GetLiens(dbActeurJuridique.Commercialisation_Commercialisable)};
        }


        /// <summary>
        /// Département nodes contribute no links. The converters skip their null payload but still
        /// recurse into their children.
        /// </summary>
        protected override Payload GetPayload(Societe_DepartementCommercial dbDepartementCommercial)
        {
            return null;
        }

        protected override Payload GetPayload(Societe_DepartementEditorial dbDepartementEditorial)
        {
            return null;

        }

        protected override Payload GetPayload(Societe_Marque dbMarque)
        {
            return new Payload
                       { Liens = GetLiens(dbMarque.Commercialisation_Commercialisable) };
        }

        protected override Payload GetPayload(Serie_Serie dbSerie)
        {
            return new Payload
                       { Liens = GetLiens(dbSerie.Commercialisation_Commercialisable) };
        }

        protected override Payload GetPayload(Enregistrement_Fiche dbFiche)
        {
            return new Payload
                       { Liens = GetLiens(dbFiche.Commercialisation_Commercialisable) };
        }

        #endregion

        #region Private methods

        private CommercialisationParData ConvertToCommercialisationParData(HierarchyData<Payload> hierarchyData)
        {
            var result = new CommercialisationParData();
            // The payload is null when the entity is a département éditorial, so the own links
            // fall back to an empty list.
            if (hierarchyData.Me.Payload != null)
                result.LiensPropres = hierarchyData.Me.Payload.Liens;
            else
                result.LiensPropres = new List<LienCommercialisationPar>();
            // One lookup call covers every node in m_AllHierarchyNodeSet other than Me. Its
            // entries are then read by entity reference for both parents and children.
            m_EntiteReferenceLibelleDict = GetEntiteReferenceLibelleDict(m_AllHierarchyNodeSet.Where(hn => hn != hierarchyData.Me).Select(hn => hn.EntiteReference));
            foreach (HierarchyNode<Payload> parent in hierarchyData.Parents)
            {
                Payload payload = parent.Payload;
                // A parent is listed only when it has a payload and at least one link, and the
                // pairs follow the order of Parents.
                if (payload != null && payload.Liens.Count > 0)
                {
                    // The dictionary indexer throws if the parent's reference has no entry.
                    var tuple = Tuple.Create(m_EntiteReferenceLibelleDict[parent.EntiteReference], payload.Liens);
                    result.LiensHerites.Add(tuple);
                }
            }
            ConsolidateChildLiens(hierarchyData.Me, result);
            return result;
        }

        /// <summary>
        /// Depth-first walk. Each child with links is added before its own descendants, and
        /// children with no payload or no links are still searched. Example: Me has children A
        /// (with child A1) and B, all with links, which gives A, A1, B.
        /// </summary>
        private void ConsolidateChildLiens(HierarchyNode<Payload> node, CommercialisationParData cpd)
        {
            foreach (HierarchyNode<Payload> childNode in node.Children)
            {
                Payload payload = childNode.Payload;
                if (payload != null && payload.Liens.Count > 0)
                {
                    var tuple = Tuple.Create(m_EntiteReferenceLibelleDict[childNode.EntiteReference], payload.Liens);
                    cpd.LiensConsolides.Add(tuple);
                }
                ConsolidateChildLiens(childNode, cpd);
            }
        }

        /// <summary>
        /// A null commercialisable yields an empty list, which the converters treat as having no
        /// links.
        /// </summary>
        private IList<LienCommercialisationPar> GetLiens(Commercialisation_Commercialisable dbCommercialisable)
        {
            if (dbCommercialisable == null)
                return new List<LienCommercialisationPar>();

            // The entity and its parents record their inheritance flags before fetching, but only
            // parents pass the dictionary as a filter. Children fetch exactly as the entity does,
            // without recording flags. Any other level throws.
            Level level = WhereAreWe;
            switch (level)
            {
                case Level.Self:
                    UpdateLienInclureDict(dbCommercialisable);
                    return m_CommercialisationDataService.GetAttachedLiens(dbCommercialisable, null, m_RefonteDataContext);
                case Level.Children:
                    return m_CommercialisationDataService.GetAttachedLiens(dbCommercialisable, null, m_RefonteDataContext);
                case Level.Parents:
                    UpdateLienInclureDict(dbCommercialisable);
                    return m_CommercialisationDataService.GetAttachedLiens(dbCommercialisable, m_LienHierarchieInclureDict, m_RefonteDataContext);
                default:
                    throw new System.InvalidOperationException();
            }
        }

        private void UpdateLienInclureDict(Commercialisation_Commercialisable dbCommercialisable)
        {
            IEnumerable<Commercialisation_LienHierarchieHeritage> heritages = dbCommercialisable.Commercialisation_LienHierarchieHeritage;
            foreach (Commercialisation_LienHierarchieHeritage heritage in heritages)
            {
                bool hasBeenSet;
                // An id already present keeps its first flag. Example: records for link 4 with
                // Inclure true and then false leave 4 mapped to true.
                if (!m_LienHierarchieInclureDict.TryGetValue(heritage.IdLienHierarchie, out hasBeenSet))
                    m_LienHierarchieInclureDict[heritage.IdLienHierarchie] = heritage.Inclure;
            }
        }

        #endregion

        /// <summary>
        /// Per-node data holding only the node's links. Labels for each group are resolved
        /// separately by entity reference.
        /// </summary>
        internal class Payload
        {
            internal IList<LienCommercialisationPar> Liens;
        }
    }
}
