/*
 * Lookup lists for lots. Most lists use byte ids, while the pole lists use short ids. The class
 * also carries one list of triples and one dictionary. Nothing is initialized, so any member not
 * sent is null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Lot
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdCodeLibelle<byte>> Categorie { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> EtatList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> TypeLotDocumentList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> TypeLotLivreList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> TypeLotArticleList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> TypeLotList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> FluxList { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> PoleRedacteurList { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> PoleScanList { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> PoleSaisieList { get; set; }

        /// <summary>
        /// Each item is an unnamed ValueTuple, so code reads its parts as Item1, Item2 and Item3.
        /// The item order is the contract.
        /// </summary>
        [DataMember]
        public IList<ValueTuple<byte, byte, int>> FluxCategorieList { get; set; }

        /// <summary>
        /// Dictionary keys are unique, so one int key maps to exactly one name string.
        /// </summary>
        [DataMember]
        public IDictionary<int, string> UtilisateurRedacteurListDictionary { get; set; }
    }
}
