/*
 * Search criteria for companies in automatic feeds, on top of QueryBase: a file id, a supplier
 * set, an import date range and an external id. Clone goes through the copy constructor, which
 * rebuilds the set and the date range so the copy's criteria are independent of the source's.
 */
namespace SynoVex.Welnolia.Refonte.Search.FluxAuto
{
    using Systeme = SynoVex.Welnolia.Refonte.Constants.Systeme;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class FluxAutoSocieteQuery : QueryBase
    {

        public FluxAutoSocieteQuery()
        {
            FournisseurCollection = new HashSet<Systeme.Fournisseur>();
            QuandImport = new DateRangeQuery();
        }

        public FluxAutoSocieteQuery(FluxAutoSocieteQuery original) : base(original)
        {
            IdFichier = original.IdFichier;
            // A fresh set; the source's suppliers are copied, not shared.
            FournisseurCollection = new HashSet<Systeme.Fournisseur>(original.FournisseurCollection);
            QuandImport = new DateRangeQuery(original.QuandImport);
            IdExterne = original.IdExterne;
        }

        [DataMember()]
        public Int32? IdFichier { get; set; }

        [DataMember()]
        public ICollection<Systeme.Fournisseur> FournisseurCollection { get; private set; }

        [DataMember()]
        public DateRangeQuery QuandImport { get; private set; }

        [DataMember()]
        public String IdExterne { get; set; }

        public override IQueryBase Clone()
        {
            return new FluxAutoSocieteQuery(this);
        }
    }
}
