/*
 * Carries the facet counts that come with a blob search result: a total count plus a list of
 * CountedId entries for each of type, category, supplier, valise, lot and brand. Both constructors
 * start every list empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Search.Blob
{
    [DataContract]
    public class BlobVentilator
    {
        public BlobVentilator()
        {
            TypeBlob = new List<CountedId<TypeBlob>>();
            CategorieBlob = new List<CountedId<CategorieBlob>>();
            Fournisseur = new List<CountedId<Fournisseur>>();
            Valise = new List<CountedId<IdLibelle<int>>>();
            IdLot = new List<CountedId<int>>();
            Marque = new List<CountedId<IdLibelle<int>>>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the lists exist before TotalCount is set.
        /// </summary>
        public BlobVentilator(int totalCount)
            : this()
        {
            TotalCount = totalCount;
        }

        /// <summary>
        /// Private setter: set only by this constructor or by deserialization.
        /// </summary>
        [DataMember] public int TotalCount { get; private set; }
        [DataMember] public IList<CountedId<TypeBlob>> TypeBlob { get; set; }
        [DataMember] public IList<CountedId<CategorieBlob>> CategorieBlob { get; set; }
        [DataMember] public IList<CountedId<Fournisseur>> Fournisseur { get; set; }
        [DataMember] public IList<CountedId<IdLibelle<int>>> Valise { get; set; }
        [DataMember] public IList<CountedId<int>> IdLot { get; set; }
        [DataMember] public IList<CountedId<IdLibelle<int>>> Marque { get; set; }
    }
}
