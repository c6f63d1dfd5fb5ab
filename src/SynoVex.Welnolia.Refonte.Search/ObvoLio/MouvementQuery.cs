/*
 * Holds criteria for searching movements on top of QueryBase: optional movement and file ids, sets
 * of entity-type and movement-state codes, an import date range, a notice id and a nullable N039
 * flag. The parameterless constructor starts the sets and range empty. The copy constructor behind
 * Clone rebuilds them so that the copy shares none of them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.ObvoLio
{
    [DataContract]
    public class MouvementQuery : QueryBase
    {
        public MouvementQuery()
        {
            TypeEntiteCollection = new HashSet<byte>();
            EtatMouvementCollection = new HashSet<byte>();
            QuandImport = new DateRangeQuery();
        }

        /// <summary>
        /// The sets and range are copied into new instances, while the nullable ids, the notice id
        /// and N039 are copied as values.
        /// </summary>
        public MouvementQuery(MouvementQuery original) : base(original)
        {
            IdMouvement = original.IdMouvement;
            IdFichier = original.IdFichier;
            TypeEntiteCollection = new HashSet<byte>(original.TypeEntiteCollection);
            EtatMouvementCollection = new HashSet<byte>(original.EtatMouvementCollection);
            QuandImport = new DateRangeQuery(original.QuandImport);
            IdNotice = original.IdNotice;
            N039 = original.N039;
        }

        [DataMember] public int? IdMouvement { get; set; }

        [DataMember] public int? IdFichier { get; set; }

        /// <summary>
        /// Private setters: callers add codes to the instances created by the constructors.
        /// </summary>
        [DataMember] public ICollection<byte> TypeEntiteCollection { get; private set; }

        [DataMember] public ICollection<byte> EtatMouvementCollection { get; private set; }

        [DataMember] public DateRangeQuery QuandImport { get; private set; }

        [DataMember] public string IdNotice { get; set; }

        /// <summary>
        /// Nullable, so an unset flag stays distinct from false through cloning.
        /// </summary>
        [DataMember] public bool? N039 { get; set; }

        public override IQueryBase Clone()
        {
            return new MouvementQuery(this);
        }
    }
}
