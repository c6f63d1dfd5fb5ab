using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere
{
    /// <summary>
    /// Descriptive information about a subject. Each local field has a ObvoLio counterpart; the ObvoLio
    /// flags are nullable so "not supplied" can be told apart from false.
    /// </summary>
    [DataContract]
    public class MatiereInformationsData : DomainBase
    {
        [DataMember]
        public int IdMatiere { get; set; }

        [DataMember]
        public byte? IdTypeEmploi { get; set; }

        [DataMember]
        public byte? IdTypeSubdivGeo { get; set; }

        [DataMember]
        public bool RenvoiOrientation { get; set; }

        [DataMember]
        public bool RenvoiEquivalence { get; set; }

        /// <summary>
        /// A nullable byte rather than a bool, so null, 0 and other values stay distinct.
        /// </summary>
        [DataMember]
        public byte? HasGenreForme { get; set; }

        [DataMember]
        public int IdCategorie { get; set; }


        [DataMember]
        public byte? IdTypeEmploiObvoLio { get; set; }

        [DataMember]
        public byte? IdTypeSubdivGeoObvoLio { get; set; }

        [DataMember]
        public bool? RenvoiOrientationObvoLio { get; set; }

        [DataMember]
        public bool? RenvoiEquivalenceObvoLio { get; set; }

        [DataMember]
        public string Commentaire { get; set; }

        [DataMember]
        public string NoteApplication { get; set; }

        [DataMember]
        public string NoteApplicationObvoLio { get; set; }

        [DataMember]
        public byte? HasGenreFormeObvoLio { get; set; }

        /// <summary>
        /// Only the local fields get explicit defaults here. The ObvoLio fields and notes keep their
        /// type defaults (null), and deserialization bypasses this constructor entirely.
        /// </summary>
        public MatiereInformationsData()
        {
            IdTypeEmploi = null;
            IdTypeSubdivGeo = null;
            RenvoiOrientation = false;
            RenvoiEquivalence = false;
            HasGenreForme = null;
            IdCategorie = 0;
        }
    }
}
