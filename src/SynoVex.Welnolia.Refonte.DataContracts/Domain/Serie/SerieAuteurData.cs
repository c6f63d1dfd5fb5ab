/*
 * Pairs a contribution id with an author reference and label for one series author, and can copy
 * itself into another instance.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SerieAuteurData {
        [DataMember]
        public Int16 IdContribution { get; set; }
        [DataMember]
        public EntiteReferenceLibelle AuteurERL { get; set; }

        /// <summary>
        /// Rebuilds AuteurERL with new objects rather than sharing this one's, keeping a null
        /// EntiteReference null. When AuteurERL is null, dst keeps whatever AuteurERL it already
        /// had.
        /// </summary>
        public void CopyTo(SerieAuteurData dst) {
            dst.IdContribution = IdContribution;
            if(AuteurERL != null) {
                dst.AuteurERL = new EntiteReferenceLibelle(
                    AuteurERL.EntiteReference != null ? new EntiteReference(AuteurERL.EntiteReference.IdTypeEntite, AuteurERL.EntiteReference.Id) : null,
                    AuteurERL.Libelle
                );
            }
        }
    }
}
