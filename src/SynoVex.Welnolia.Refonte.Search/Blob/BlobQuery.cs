/*
 * Holds blob search criteria as a data-contract QueryBase subclass: facet sets for type, category,
 * supplier and brand ids, a send-date range, EAN filters and several optional ids. The copy
 * constructor behind Clone hands the facet criteria to CopyVentilation, which can also copy just
 * those facets from another query.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.Search.Blob
{
    [DataContract]
    public class BlobQuery : QueryBase
    {
        public BlobQuery()
        {
            TypeBlobCollection = new HashSet<TypeBlob>();
            CategorieBlobCollection = new HashSet<CategorieBlob>();
            FournisseurCollection = new HashSet<Fournisseur>();
            QuandEnvoi = new DateRangeQuery();
            Ean = "";
            Marque = new PickerParameter<int>();
            VentilationIdMarque = new HashSet<int>();
        }

        /// <summary>
        /// Chains to the base copy constructor rather than to the parameterless one, so
        /// CopyVentilation must run here to create TypeBlobCollection, CategorieBlobCollection,
        /// FournisseurCollection and VentilationIdMarque; without it they stay null on the copy.
        /// </summary>
        public BlobQuery(BlobQuery original)
            : base(original)
        {
            QuandEnvoi = new DateRangeQuery(original.QuandEnvoi);
            Ean = original.Ean;
            IdEnregistrement = original.IdEnregistrement;
            Marque = new PickerParameter<int>(original.Marque);
            CopyVentilation(original);

            // Keeps null distinct from empty: a null original gives a null copy, otherwise the
            // copy gets a new list with the same strings in the same order.
            if (original.Eans == null)
                Eans = null;
            else
                Eans = new List<string>(original.Eans);

            Canadien = original.Canadien;
        }

        [DataMember] public ICollection<TypeBlob> TypeBlobCollection { get; private set; }

        [DataMember] public ICollection<CategorieBlob> CategorieBlobCollection { get; private set; }

        [DataMember] public ICollection<Fournisseur> FournisseurCollection { get; private set; }

        [DataMember] public DateRangeQuery QuandEnvoi { get; private set; }
        [DataMember] public string Ean { get; set; }

        /// <summary>
        /// Public setter and no starting value, so Eans may be null, unlike Ean, which starts as an
        /// empty string.
        /// </summary>
        [DataMember]
        public ICollection<string> Eans { get; set; }

        [DataMember] public int? IdValise { get; set; }
        [DataMember] public int? IdLot { get; set; }
        [DataMember] public int? IdIsu { get; set; }
        [DataMember] public int? IdEnregistrement { get; set; }
        [DataMember] public PickerParameter<int> Marque { get; private set; }
        [DataMember] public ICollection<int> VentilationIdMarque { get; private set; }

        [DataMember]
        public bool? Canadien { get; set; }

        /// <summary>
        /// Overwrites this query's facet criteria with fresh copies of another query's sets and
        /// ids, leaving dates, EANs, Marque and Canadien untouched. A null set on the source makes
        /// the HashSet constructor throw.
        /// </summary>
        public void CopyVentilation(BlobQuery query)
        {
            TypeBlobCollection = new HashSet<TypeBlob>(query.TypeBlobCollection);
            CategorieBlobCollection = new HashSet<CategorieBlob>(query.CategorieBlobCollection);
            FournisseurCollection = new HashSet<Fournisseur>(query.FournisseurCollection);
            IdValise = query.IdValise;
            IdLot = query.IdLot;
            IdIsu = query.IdIsu;
            VentilationIdMarque = new HashSet<int>(query.VentilationIdMarque);
        }

        public override IQueryBase Clone()
        {
            return new BlobQuery(this);
        }
    }
}
