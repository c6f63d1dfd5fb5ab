/*
 * Search criteria for automatic feeds, built on QueryBase, adding a file id, a supplier set, an
 * import date range and an EAN with two flags for paper and digital lookup. The copy constructor
 * lets the base copy its own fields, then gives the copy its own supplier set and date range, so
 * Clone returns a query that can be changed without touching the source.
 */
namespace SynoVex.Welnolia.Refonte.Search.FluxAuto
{
    using Systeme = SynoVex.Welnolia.Refonte.Constants.Systeme;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class FluxAutoQuery : QueryBase
    {

        public FluxAutoQuery()
        {
            FournisseurCollection = new HashSet<Systeme.Fournisseur>();
            QuandImport = new DateRangeQuery();
        }

        public FluxAutoQuery(FluxAutoQuery original) : base(original)
        {
            IdFichier = original.IdFichier;
            // Throws ArgumentNullException if the source supplier set is null.
            FournisseurCollection = new HashSet<Systeme.Fournisseur>(original.FournisseurCollection);
            QuandImport = new DateRangeQuery(original.QuandImport);
            EAN = original.EAN;
            RechercheEANPapier = original.RechercheEANPapier;
            RechercheEANNumerique = original.RechercheEANNumerique;
        }

        [DataMember()]
        public Int32? IdFichier { get; set; }

        [DataMember()]
        public ICollection<Systeme.Fournisseur> FournisseurCollection { get; private set; }

        [DataMember()]
        public DateRangeQuery QuandImport { get; private set; }

        [DataMember()]
        public String EAN { get; set; }

        [DataMember()]
        public Boolean RechercheEANPapier { get; set; }

        [DataMember()]
        public Boolean RechercheEANNumerique { get; set; }

        public override IQueryBase Clone()
        {
            return new FluxAutoQuery(this);
        }
    }
}
