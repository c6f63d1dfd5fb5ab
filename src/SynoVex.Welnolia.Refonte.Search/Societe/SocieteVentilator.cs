/*
 * Groups seven collections of CountedId entries, keyed either by byte ids or by EntiteReference,
 * with a TotalCount fixed at construction. The parameterless constructor creates empty lists and
 * keeps a count of 0. The counted constructor stores the count and leaves every collection null.
 * Code holding a counted instance must therefore assign each collection it reads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.Search.Societe
{
    /// <summary>
    /// Contains the ventilation data for a SocieteQuery
    /// </summary>
    [Serializable()]
    [DataContract()]
    public class SocieteVentilator
    {
        /// <summary>
        /// These are two shared static references with the same entity type, told apart only by the
        /// ids -1 and -2. As readonly fields they cannot be reassigned.
        /// </summary>
        public static readonly EntiteReference AutoDiffuseur = new EntiteReference(Constants.Global.TypeEntite.IdDepartementCommercial, -1);
        public static readonly EntiteReference AutoDistributeur = new EntiteReference(Constants.Global.TypeEntite.IdDepartementCommercial, -2);

        public SocieteVentilator()
        {
            IdTypeEntite = new List<CountedId<byte>>();
            IdCategorieJuridique = new List<CountedId<byte>>();
            IdEtat = new List<CountedId<byte>>();
            IdStatut = new List<CountedId<byte>>();
            // The collections are exposed as ICollection but built as List, so insertion order is
            // kept and duplicate entries are not merged.
            IdDiffuseur = new List<CountedId<EntiteReference>>();
            IdDistributeur = new List<CountedId<EntiteReference>>();
            IdSuiviPar = new List<CountedId<EntiteReference>>();
        }

        public SocieteVentilator(int totalCount)
        {
            TotalCount = totalCount;            
        }

        [DataMember()]
        public int TotalCount { get; private set; }

        [DataMember()]
        public ICollection<CountedId<byte>> IdTypeEntite { get; set; }

        [DataMember()]
        public ICollection<CountedId<byte>> IdCategorieJuridique { get; set; }

        [DataMember()]
        public ICollection<CountedId<byte>> IdEtat { get; set; }

        [DataMember()]
        public ICollection<CountedId<byte>> IdStatut { get; set; }

        [DataMember()]
        public ICollection<CountedId<EntiteReference>> IdDiffuseur { get; set; }

        [DataMember()]
        public ICollection<CountedId<EntiteReference>> IdDistributeur { get; set; }

        [DataMember()]
        public ICollection<CountedId<EntiteReference>> IdSuiviPar { get; set; }
    }
}
