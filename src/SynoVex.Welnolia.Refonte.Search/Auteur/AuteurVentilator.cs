/*
 * Carries the breakdowns of an auteur search result: a total count plus ten collections of
 * CountedId entries, one per criterion such as source, nationality, sex, written and translated
 * language, category, contribution code, collectivity and congress genre, and rapprochement. The
 * parameterless constructor gives every collection an empty list, while the count constructor sets
 * only TotalCount.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Search.Auteur
{
    [DataContract]
    public class AuteurVentilator
    {
        /// <summary>
        /// Starts all ten breakdowns as empty lists, so a caller can add entries without null
        /// checks; TotalCount stays 0 until set.
        /// </summary>
        public AuteurVentilator()
        {
            Source = new List<CountedId<byte>>();
            IdNationalite = new List<CountedId<int>>();
            IdSexe = new List<CountedId<byte>>();
            IdLangueEcriture = new List<CountedId<short>>();
            IdLangueTraduite = new List<CountedId<short>>();
            IdCategorie = new List<CountedId<byte>>();
            IdCodeContribution = new List<CountedId<short>>();
            IdGenreCollectivite = new List<CountedId<byte>>();
            IdGenreCongres = new List<CountedId<byte>>();
            IdRapprochement = new List<CountedId<byte>>();
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so only TotalCount is set and all ten
        /// collections stay null until assigned.
        /// </summary>
        public AuteurVentilator(int totalCount)
        {
            TotalCount = totalCount;
        }

        /// <summary>
        /// Nb of results
        /// </summary>
        [DataMember]
        public int TotalCount { get; set; }

        /// <summary>
        /// Id widths differ per breakdown: byte here, int for IdNationalite, short for the language
        /// and contribution codes; each list must use the matching CountedId type.
        /// </summary>
        [DataMember]
        public ICollection<CountedId<byte>> Source { get; set; }

        [DataMember]
        public ICollection<CountedId<int>> IdNationalite { get; set; }

        [DataMember]
        public ICollection<CountedId<byte>> IdSexe { get; set; }

        [DataMember]
        public ICollection<CountedId<short>> IdLangueEcriture { get; set; }

        [DataMember]
        public ICollection<CountedId<short>> IdLangueTraduite { get; set; }

        [DataMember]
        public ICollection<CountedId<byte>> IdCategorie { get; set; }

        [DataMember]
        public ICollection<CountedId<short>> IdCodeContribution { get; set; }

        [DataMember]
        public ICollection<CountedId<byte>> IdGenreCollectivite { get; set; }

        [DataMember]
        public ICollection<CountedId<byte>> IdGenreCongres { get; set; }

        [DataMember]
        public ICollection<CountedId<byte>> IdRapprochement { get; set; }
    }
}
