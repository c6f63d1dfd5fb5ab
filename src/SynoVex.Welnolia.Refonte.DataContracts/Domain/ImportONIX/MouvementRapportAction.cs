using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ImportONIX
{
    /// <summary>
    /// Result of processing one import movement: the record it ended up on, if any, and its state.
    /// </summary>
    [DataContract]
    public class MouvementRapportAction
    {
        /// <summary>
        /// Null when the movement produced no record.
        /// </summary>
        [DataMember]
        public int? IdEnregistrement { get; set; }

        [DataMember]
        public byte IdEtat { get; set; }
        /// <summary>
        /// Référence de classement de l'enregistrement dans l'état de recherche
        /// </summary>
        [DataMember]
        public byte? IdClassement { get; set; }
    }
}
