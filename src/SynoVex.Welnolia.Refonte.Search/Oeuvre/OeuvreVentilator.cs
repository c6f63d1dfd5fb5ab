/*
 * Carries nine lists of CountedId values keyed by int, byte or short ids, plus a TotalCount that
 * callers can set only through the constructor taking a count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Search.Oeuvre
{
    [DataContract()]
    public class OeuvreVentilator
    {
        /// <summary>
        /// Creates all nine lists empty and leaves TotalCount at 0.
        /// </summary>
        public OeuvreVentilator()
        {
            this.IdAuteur = new List<CountedId<int>>();
            this.IdCategorie = new List<CountedId<byte>>();
            this.IdEtat = new List<CountedId<byte>>();
            this.IdGenre = new List<CountedId<short>>();
            this.IdLangueInitiale = new List<CountedId<short>>();
            this.IdLangueOriginale = new List<CountedId<short>>();
            this.IdMedia = new List<CountedId<short>>();
            this.IdTheme = new List<CountedId<int>>();
            this.IdType = new List<CountedId<byte>>();
        }
        /// <summary>
        /// This constructor does not chain to the parameterless one, so all nine lists stay null
        /// until assigned. Callers using it must set each list they read.
        /// </summary>
        public OeuvreVentilator(int totalCount)
        {
            this.TotalCount = totalCount;
        }

        /// <summary>
        /// The setter is private, so outside code can read the count but fixes it only at
        /// construction.
        /// </summary>
        [DataMember()]
        public int TotalCount { get; private set; }

        [DataMember()]
        public IList<CountedId<int>> IdAuteur { get; set; }

        [DataMember()]
        public IList<CountedId<byte>> IdCategorie { get; set; }

        [DataMember()]
        public IList<CountedId<byte>> IdEtat { get; set; }

        [DataMember()]
        public IList<CountedId<short>> IdGenre { get; set; }

        [DataMember()]
        public IList<CountedId<short>> IdLangueInitiale { get; set; }

        [DataMember()]
        public IList<CountedId<short>> IdLangueOriginale { get; set; }

        [DataMember()]
        public IList<CountedId<short>> IdMedia { get; set; }

        [DataMember()]
        public IList<CountedId<int>> IdTheme { get; set; }

        [DataMember()]
        public IList<CountedId<byte>> IdType { get; set; }
    }
}
