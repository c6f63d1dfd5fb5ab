/*
 * Holds import search criteria on top of QueryBase: an optional file id, import and delivery date
 * ranges, and a notice id. The copy constructor used by Clone rebuilds both ranges, so the copy
 * can be changed independently.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.ObvoLio
{
    [DataContract]
    public class ImportQuery : QueryBase
    {
        public ImportQuery()
        {
            QuandImport = new DateRangeQuery();
            QuandLivraison = new DateRangeQuery();
        }

        /// <summary>
        /// Chains to the base copy constructor, and the ranges are copied through the
        /// DateRangeQuery copy constructor rather than shared.
        /// </summary>
        public ImportQuery(ImportQuery original) : base(original)
        {
            IdFichier = original.IdFichier;
            QuandImport = new DateRangeQuery(original.QuandImport);
            QuandLivraison = new DateRangeQuery(original.QuandLivraison);
            IdNotice = original.IdNotice;
        }

        [DataMember] public int? IdFichier { get; set; }

        [DataMember] public DateRangeQuery QuandImport { get; private set; }

        [DataMember] public DateRangeQuery QuandLivraison { get; private set; }

        [DataMember] public string IdNotice { get; set; }

        public override IQueryBase Clone()
        {
            return new ImportQuery(this);
        }
    }
}
