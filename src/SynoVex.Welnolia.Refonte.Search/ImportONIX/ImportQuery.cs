/*
 * Holds the criteria for an import search as a data contract: an optional file id, a set of
 * Fournisseur values, an import date range, an EAN string and two EAN flags. Clone goes through
 * the copy constructor, which builds new set and DateRangeQuery instances, so changing a clone's
 * criteria leaves the original's untouched.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    [DataContract]
    public class ImportQuery : QueryBase
    {
        #region Constructeurs

        public ImportQuery()
        {
            // The set and the date range have private setters, so they are created here and
            // callers fill them in place; a query built with this constructor starts with empty
            // ones rather than null.
            this.FournisseurCollection = new HashSet<Fournisseur>();
            this.QuandImport = new DateRangeQuery();
        }

        /// <summary>
        /// Copy constructor used by Clone. The two EAN flags are copied along with the other
        /// criteria.
        /// </summary>
        public ImportQuery(ImportQuery original)
            : base(original)
        {
            this.IdFichier = original.IdFichier;
            this.FournisseurCollection = new HashSet<Fournisseur>(original.FournisseurCollection);
            this.QuandImport = new DateRangeQuery(original.QuandImport);
            this.EAN = original.EAN;
            this.RechercheEANPapier = original.RechercheEANPapier;
            this.RechercheEANNumerique = original.RechercheEANNumerique;
        }
        #endregion


        #region Query members

        [DataMember]
        public int? IdFichier { get; set; }

        [DataMember]
        public ICollection<Fournisseur> FournisseurCollection { get; private set; }

        [DataMember]
        public DateRangeQuery QuandImport { get; private set; }

        [DataMember]
        public string EAN { get; set; }

        [DataMember]
        public bool RechercheEANPapier { get; set; }

        [DataMember]
        public bool RechercheEANNumerique { get; set; }

        #endregion


        public override IQueryBase Clone()
        {
            return new ImportQuery(this);
        }
    }
}
