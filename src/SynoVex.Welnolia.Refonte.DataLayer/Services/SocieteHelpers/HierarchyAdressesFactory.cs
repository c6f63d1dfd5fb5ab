/*
 * Builds a MoyenDeLiaisonData for an acteur juridique, département commercial, département
 * éditorial or marque. It asks the base hierarchy factory for the entity's node tree and sorts the
 * addresses into three groups: the entity's own, those inherited from parent nodes, and those
 * consolidated from every descendant. The payload overrides load each node's addresses and a
 * display label through GetAdresses, which picks a fetch from the base's current WhereAreWe level.
 * Inclusion flags from the inheritance records of the entity and its parents collect in one
 * dictionary, which then filters the parents' addresses.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers
{
    internal class HierarchyAdressesFactory : HierarchyDataFactory<HierarchyAdressesFactory.Payload>
    {
        #region Fields

        /// <summary>
        /// Maps an address id to the Inclure flag of its inheritance record. The first value stored
        /// for an id is kept, and no method here clears it, so the flags stay for later calls on
        /// the same instance.
        /// </summary>
        private readonly Dictionary<int, bool> m_AdresseInclureDict;
        private readonly MoyenDeLiaisonDataService m_MoyenDeLiaisonDataService;

        #endregion

        /// <summary>
        /// The four overloads differ only in the entity they pass to GetHierarchyData. Each one
        /// converts the resulting tree the same way.
        /// </summary>
        public MoyenDeLiaisonData GetMoyenDeLiaisonData(Societe_ActeurJuridique acteurJuridique)
        {
            return ConvertToMoyenDeLiaisonData(GetHierarchyData(acteurJuridique));
        }

        public MoyenDeLiaisonData GetMoyenDeLiaisonData(Societe_DepartementCommercial departementCommercial)
        {
            return ConvertToMoyenDeLiaisonData(GetHierarchyData(departementCommercial));
        }

        public MoyenDeLiaisonData GetMoyenDeLiaisonData(Societe_DepartementEditorial departementEditorial)
        {
            return ConvertToMoyenDeLiaisonData(GetHierarchyData(departementEditorial));
        }

        public MoyenDeLiaisonData GetMoyenDeLiaisonData(Societe_Marque marque)
        {
            return ConvertToMoyenDeLiaisonData(GetHierarchyData(marque));
        }

        internal HierarchyAdressesFactory(RefonteDataContext refonteDataContext, MoyenDeLiaisonDataService moyenDeLiaisonDataService)
            :base(refonteDataContext, Depth.Marque)
        {
            m_MoyenDeLiaisonDataService = moyenDeLiaisonDataService;
            m_AdresseInclureDict = new Dictionary<int, bool>();
        }

        #region Payload-related methods

        /// <summary>
        /// The label is the first element of the active libellé lookup, so an empty lookup result
        /// makes the indexing throw.
        /// </summary>
        protected override Payload GetPayload(Societe_ActeurJuridique acteurJuridique)
        {
            return new Payload
                       {Adresses = GetAdresses(acteurJuridique.MoyenDeLiaison_Adressable), Libelle = ActeurJuridiqueDataService.GetAJLibelleReferenceActive(acteurJuridique.Id, m_RefonteDataContext)[0]};
        }

        /// <summary>
        /// The label lookup is keyed by the département's IdActeurJuridique rather than its own Id,
        /// and again takes the first element.
        /// </summary>
        protected override Payload GetPayload(Societe_DepartementCommercial departementCommercial)
        {
            return new Payload
                       {Adresses = GetAdresses(departementCommercial.MoyenDeLiaison_Adressable), Libelle = ActeurJuridiqueDataService.GetDCLibelleReferenceActive(departementCommercial.IdActeurJuridique, m_RefonteDataContext)[0]};
        }

        /// <summary>
        /// Unlike the two builders above, the département éditorial and marque label lookups return
        /// one value, which is used as is.
        /// </summary>
        protected override Payload GetPayload(Societe_DepartementEditorial departementEditorial)
        {
            return new Payload { Adresses = GetAdresses(departementEditorial.MoyenDeLiaison_Adressable), Libelle = ActeurJuridiqueDataService.GetDELibelleReferenceActive(departementEditorial.Id, m_RefonteDataContext) };
        }

        protected override Payload GetPayload(Societe_Marque marque)
        {
            return new Payload { Adresses = GetAdresses(marque.MoyenDeLiaison_Adressable), Libelle = MarqueDataService.GetFormeLongueReferenceActive(marque.Id, m_RefonteDataContext) };
        }

        /// <summary>
        /// Series and fiches carry no address payload in this factory.
        /// </summary>
        protected override Payload GetPayload(Serie_Serie serie)
        {
            return null;
        }

        protected override Payload GetPayload(Enregistrement_Fiche enregistrement)
        {
            return null;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The own addresses are taken from Me's payload as is. A parent becomes an (entity
        /// reference plus label, addresses) pair in AdressesHeritees only if it has at least one
        /// address, and pairs follow the order of Parents.
        /// </summary>
        private MoyenDeLiaisonData ConvertToMoyenDeLiaisonData(HierarchyData<Payload> hierarchyData)
        {
            var result = new MoyenDeLiaisonData();
            result.AdressesPropres = hierarchyData.Me.Payload.Adresses;
            foreach (HierarchyNode<Payload> parent in hierarchyData.Parents)
            {
                Payload payload = parent.Payload;
                if (payload.Adresses.Count > 0)
                {
                    var entiteReferenceLibelle = new EntiteReferenceLibelle(parent.EntiteReference, payload.Libelle);
                    var parentAdresses = new KeyValuePair<EntiteReferenceLibelle, IList<Adresse>>(entiteReferenceLibelle, payload.Adresses);
                    result.AdressesHeritees.Add(parentAdresses);
                }
            }
            // Descendants are gathered after the parents, into the same result object.
            ConsolidateChildAdresses(hierarchyData.Me, result);
            return result;
        }

        /// <summary>
        /// Walks the tree depth first. A child's pair is added before its descendants' pairs, and a
        /// child with no addresses is skipped but still searched. Example: Me has children A (with
        /// child A1) and B, all with addresses, which gives A, A1, B.
        /// </summary>
        private void ConsolidateChildAdresses(HierarchyNode<Payload> node, MoyenDeLiaisonData mld)
        {
            foreach (HierarchyNode<Payload> childNode in node.Children)
            {
                IList<Adresse> adresses = childNode.Payload.Adresses;
                if (adresses.Count != 0)
                {
                    var entiteReferenceLibelle = new EntiteReferenceLibelle(childNode.EntiteReference, childNode.Payload.Libelle);
                    var childAdresses = new KeyValuePair<EntiteReferenceLibelle, IList<Adresse>>(entiteReferenceLibelle, adresses);
                    mld.AdressesConsolidees.Add(childAdresses);
                }
                ConsolidateChildAdresses(childNode, mld);
            }
        }

        /// <summary>
        /// A null adressable yields an empty list, which the converters count as nothing to add.
        /// </summary>
        private IList<Adresse> GetAdresses(MoyenDeLiaison_Adressable adressable)
        {
            if (adressable == null)
                return new List<Adresse>();

            // The entity itself and its parents record their inheritance flags before fetching.
            // Only the parents pass the accumulated dictionary as a filter. Children pass true as
            // the second argument and no filter, and any other level throws.
            Level level = WhereAreWe;
            switch (level)
            {
                case Level.Self:
                    UpdateAdresseInclureDict(adressable);
                    return m_MoyenDeLiaisonDataService.GetAttachedAdresses(adressable, false, null, m_RefonteDataContext);
                case Level.Children:
                    return m_MoyenDeLiaisonDataService.GetAttachedAdresses(adressable, true, null, m_RefonteDataContext);
                case Level.Parents:
                    UpdateAdresseInclureDict(adressable);
                    return m_MoyenDeLiaisonDataService.GetAttachedAdresses(adressable, false, m_AdresseInclureDict, m_RefonteDataContext);
                default:
                    throw new System.InvalidOperationException();
            }
        }

        private void UpdateAdresseInclureDict(MoyenDeLiaison_Adressable adressable)
        {
            IEnumerable<MoyenDeLiaison_HeritageAdresse> heritages = adressable.MoyenDeLiaison_HeritageAdresse;
            foreach (MoyenDeLiaison_HeritageAdresse heritage in heritages)
            {
                bool hasBeenSet;
                // TryGetValue only tests for presence, so an id already stored keeps its first
                // flag. Example: records for address 7 with Inclure false and then true leave 7
                // mapped to false.
                if (!m_AdresseInclureDict.TryGetValue(heritage.IdAdresse, out hasBeenSet))
                    m_AdresseInclureDict[heritage.IdAdresse] = heritage.Inclure;
            }
        }
        #endregion

        /// <summary>
        /// Per-node data: the label shown for inherited or consolidated groups, and the node's
        /// addresses.
        /// </summary>
        internal class Payload
        {
            internal string Libelle;
            internal IList<Adresse> Adresses;
        }
    }
}
