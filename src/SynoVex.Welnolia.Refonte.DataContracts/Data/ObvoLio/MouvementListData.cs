/*
 * Describes one ObvoLio movement as a row: its import file, notice id, state, deletion flag and
 * optional AuteurReference and MatiereReference. The constructor registers the id under
 * TypeEntite.IdMouvementObvoLio and copies it into IdMouvement.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio
{
    [DataContract]
    public class MouvementListData : EntiteReferenceLibelle
    {
        public MouvementListData(int idMouvement)
            : base(Constants.Global.TypeEntite.IdMouvementObvoLio, idMouvement)
        {
            this.IdMouvement = idMouvement;
        }

        [DataMember]
        public int IdMouvement { get; set; }

        [DataMember]
        public int IdFichier { get; set; }

        [DataMember]
        public string NomFichier { get; set; }

        /// <summary>
        /// This byte is separate from the entity type the constructor gives to the base.
        /// </summary>
        [DataMember]
        public byte IdTypeEntite { get; set; }

        [DataMember]
        public DateTime QuandImport { get; set; }

        /// <summary>
        /// Nullable, unlike QuandImport, so it stays null until a time is assigned.
        /// </summary>
        [DataMember]
        public DateTime? QuandTraitement { get; set; }

        [DataMember]
        public string IdNotice { get; set; }

        [DataMember]
        public byte IdEtat { get; set; }

        [DataMember]
        public bool Suppression { get; set; }

        [DataMember]
        public EntiteReference AuteurReference { get; set; }

        [DataMember]
        public EntiteReference MatiereReference { get; set; }

        [DataMember]
        public bool N039 { get; set; }
    }
}
