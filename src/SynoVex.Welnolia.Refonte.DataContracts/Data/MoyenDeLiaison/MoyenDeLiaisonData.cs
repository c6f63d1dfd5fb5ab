/*
 * Groups an entity's own addresses with the inherited and consolidated ones, each of the latter
 * keyed by the labelled entity they come from; the constructor creates the two keyed lists, while
 * the own list starts null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison {
    /// <summary>
    /// Données destinées à l'onglet Moyen de liaison des enquêtes.
    /// </summary>
    [DataContract]
    public class MoyenDeLiaisonData {
        [DataMember]
        public IList<Adresse> AdressesPropres {
            get;
            set;
        }

        [DataMember]
        public IList<KeyValuePair<EntiteReferenceLibelle, IList<Adresse>>> AdressesHeritees {
            get;
            private set;
        }

        [DataMember]
        public IList<KeyValuePair<EntiteReferenceLibelle, IList<Adresse>>> AdressesConsolidees {
            get;
            private set;
        }

        public bool HasAddresses {
            // Counts list entries, not addresses: with null own addresses, no inherited entries
            // and two consolidated entries the sum is 0 + 0 + 2, so true, even if those entries
            // hold empty lists.
            get { return (AdressesPropres?.Count ?? 0) + AdressesHeritees.Count + AdressesConsolidees.Count > 0; }
        }

        public MoyenDeLiaisonData() {
            AdressesHeritees = new List<KeyValuePair<EntiteReferenceLibelle, IList<Adresse>>>();
            AdressesConsolidees = new List<KeyValuePair<EntiteReferenceLibelle, IList<Adresse>>>();
        }
    }
}
