/*
 * Criteria for searching deleted ONIX records, on QueryBase: a record id, supplier, brand and
 * title filters, publication, creation and deletion date ranges, digital and paper EANs, and sets
 * of file format and availability ids. The parameterless constructor gives every collection and
 * range an empty starting value, so filters can be added straight away. The copy constructor, used
 * by Clone, builds new sets and new DateRangeQuery objects from the source's, so a cloned query
 * can be narrowed without changing the original; strings are simply assigned, as they are
 * immutable.
 */
namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    using Systeme = SynoVex.Welnolia.Refonte.Constants.Systeme;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class SuppressionQuery : QueryBase
    {
        public SuppressionQuery()
        {
            FournisseurCollection = new HashSet<Systeme.Fournisseur>();
            DateParution = new DateRangeQuery();
            QuandCreation = new DateRangeQuery();
            QuandSuppression = new DateRangeQuery();
            FournisseurCollection = new HashSet<Systeme.Fournisseur>();
            IdFormatFichierCollection = new HashSet<Int16>();
            IdDisponibiliteCollection = new HashSet<byte>();
        }

        /// <summary>
        /// Throws NullReferenceException for a null original, and ArgumentNullException from the
        /// HashSet constructor if any of its three sets is null.
        /// </summary>
        public SuppressionQuery(SuppressionQuery original) : base(original)
        {
            IdEnregistrement = original.IdEnregistrement;
            FournisseurCollection = new HashSet<Systeme.Fournisseur>(original.FournisseurCollection);
            Marque = original.Marque;
            Titraille = original.Titraille;
            DateParution = new DateRangeQuery(original.DateParution);
            QuandCreation = new DateRangeQuery(original.QuandCreation);
            QuandSuppression = new DateRangeQuery(original.QuandSuppression);
            EANNumerique = original.EANNumerique;
            EANPapier = original.EANPapier;
            // Int16 and short name the same type, so this set matches the property's element type.
            IdFormatFichierCollection = new HashSet<short>(original.IdFormatFichierCollection);
            IdDisponibiliteCollection = new HashSet<byte>(original.IdDisponibiliteCollection);
        }

        [DataMember()]
        public Int32? IdEnregistrement { get; set; }

        [DataMember()]
        public ICollection<Systeme.Fournisseur> FournisseurCollection { get; private set; }

        [DataMember()]
        public string Marque { get; set; }

        [DataMember()]
        public string Titraille { get; set; }

        [DataMember()]
        public DateRangeQuery DateParution { get; private set; }

        [DataMember()]
        public DateRangeQuery QuandCreation { get; private set; }

        [DataMember()]
        public DateRangeQuery QuandSuppression { get; private set; }

        [DataMember()]
        public String EANNumerique { get; set; }

        [DataMember()]
        public String EANPapier { get; set; }

        [DataMember()]
        public ICollection<Int16> IdFormatFichierCollection { get; private set; }

        [DataMember()]
        public ICollection<Byte> IdDisponibiliteCollection { get; private set; }

        public override IQueryBase Clone()
        {
            return new SuppressionQuery(this);
        }
    }
}
