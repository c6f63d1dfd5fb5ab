/*
 * Holds the author reference tables for serialization. Categories, coded and Mdr contribution
 * codes, honorific distinctions and link types come as lists. Dictionaries keyed by short
 * contribution code map each code to a role, a work genre and a rank.
 */
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Auteur
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<byte>> CategorieList { get; set; }

        [DataMember]
        public IList<IdCodeLibelleAbbrev<short>> CodeContributionList { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> CodeContributionMdrList { get; set; }

        /// <summary>
        /// Keys are short values, the same type as IContributionAuteur.IdCodeContribution.
        /// </summary>
        [DataMember]
        public IDictionary<short, RoleContribution> CodeContributionRoleDictionary { get; set; }

        [DataMember]
        public IDictionary<short, short> CodeContributionGenreOeuvreDictionary { get; set; }

        [DataMember]
        public IDictionary<short, short> CodeContributionToRangDictionary { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> DistinctionHonorifiqueList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> TypeLiaisonList { get; set; }

        /// <summary>
        /// Maps a byte link type id to another byte link type id.
        /// </summary>
        [DataMember]
        public IDictionary<byte, byte> TypeLiaisonInverseDictionary { get; set; }
    }
}
