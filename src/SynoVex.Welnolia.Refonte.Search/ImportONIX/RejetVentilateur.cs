/*
 * Breakdown of rejected import results: lists of counted values per supplier, state, file, brand,
 * format, PNB flag, batch and rejection type, with a total count. Unlike the movement breakdown,
 * the parameterless constructor creates all of its lists, but it does not set TotalCount, which
 * stays 0.
 */
namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    using SynoVex.Welnolia.Refonte.DataContracts;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class RejetVentilateur
    {

        /// <summary>
        /// Starts every category as an empty list.
        /// Deserialization does not run this constructor, so received instances carry only what was
        /// sent.
        /// </summary>
        public RejetVentilateur()
        {
            this.Fournisseur = new List<CountedId<Constants.Systeme.Fournisseur>>();
            this.Etat = new List<CountedId<byte>>();
            this.Fichier = new List<CountedId<int>>();
            this.Marque = new List<CountedId<string>>();
            this.Format = new List<CountedId<short>>();
            this.PNB = new List<CountedId<bool>>();
            this.IdLot = new List<CountedId<int>>();
            this.IdTypeRejet = new List<CountedId<byte>>();
        }

        /// <summary>
        /// An alternative to the parameterless constructor, not an extra step: it sets TotalCount
        /// while all eight lists remain null.
        /// </summary>
        public RejetVentilateur(int totalCount)
        {
            this.TotalCount = totalCount;
        }

        /// <summary>
        /// Only the count constructor or deserialization assigns it.
        /// </summary>
        [DataMember()]
        public int TotalCount { get; private set; }

        [DataMember()]
        public IList<CountedId<Constants.Systeme.Fournisseur>> Fournisseur { get; set; }

        [DataMember()]
        public IList<CountedId<byte>> Etat { get; set; }

        [DataMember()]
        public IList<CountedId<int>> Fichier { get; set; }

        [DataMember()]
        public IList<CountedId<string>> Marque { get; set; }

        [DataMember()]
        public IList<CountedId<short>> Format { get; set; }

        [DataMember()]
        public IList<CountedId<bool>> PNB { get; set; }

        [DataMember()]
        public IList<CountedId<int>> IdLot { get; set; }

        [DataMember()]
        public IList<CountedId<byte>> IdTypeRejet { get; set; }
    }
}
