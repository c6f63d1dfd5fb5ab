/*
 * Describes one Rapprochement: the searched Forme with its renvoi and type flags, an
 * ErreurRecherche flag, a RapprochementAutomatique flag and a list of CandidatData. Each candidate
 * repeats the same flag fields and adds a notice id, an EntiteReference, rapprochement,
 * equivalence and reject type ids, and a Score. Several members are public fields rather than
 * properties; the data contract serializes both kinds.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio
{
    [DataContract]
    public class RapprochementData
    {
        /// <summary>
        /// Nothing here sorts candidates by Score, so list order is whatever the sender built.
        /// </summary>
        [DataContract]
        public class CandidatData
        {
            [DataMember]
            public bool RenvoiEquivalence;

            [DataMember]
            public bool RenvoiOrientation;

            [DataMember]
            public byte? IdTypeSubGeo;

            [DataMember]
            public byte? IdTypeEmploi;

            [DataMember]
            public int NbEnregistrementSurAutorite;

            [DataMember]
            public string Forme { get; set; }

            [DataMember]
            public string IdNotice { get; set; }

            [DataMember]
            public string NoCalipse { get; set; }

            [DataMember]
            public EntiteReference EntiteReference { get; set; }

            [DataMember]
            public byte IdTypeRapprochement { get; set; }

            [DataMember]
            public byte IdTypeEquivalence { get; set; }

            [DataMember]
            public byte IdTypeRejet { get; set; }

            [DataMember]
            public int Score { get; set; }

            [DataMember]
            public int? IdAuteur { get; set; }

            [DataMember]
            public int? IdAutorite { get; set; }
        }

        [DataMember]
        public bool RenvoiEquivalence;

        [DataMember]
        public bool RenvoiOrientation;

        [DataMember]
        public byte? IdTypeSubGeo;

        [DataMember]
        public byte? IdTypeEmploi;

        [DataMember]
        public int NbEnregistrementSurAutorite;

        /// <summary>
        /// Exists only on the outer class; CandidatData has no HasGenreForme.
        /// </summary>
        [DataMember]
        public byte? HasGenreForme;

        [DataMember]
        public string Forme { get; set; }

        [DataMember]
        public string NoCalipse { get; set; }

        [DataMember]
        public int? IdAuteur { get; set; }

        [DataMember]
        public int? IdAutorite { get; set; }

        [DataMember]
        public bool ErreurRecherche { get; set; }

        [DataMember]
        public bool RapprochementAutomatique { get; set; }

        /// <summary>
        /// Not initialized, so it stays null until assigned; for a reader, null and an empty list
        /// are distinct states.
        /// </summary>
        [DataMember]
        public IList<CandidatData> CandidatsList { get; set; }
    }
}
