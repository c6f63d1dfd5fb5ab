/*
 * Base shape for the details of one control-action row: id, type, sender, responsible user, dates
 * and an affected-movements count. The DILICOM and MAJCOM row types, plus the generic, entity and
 * FD variants, all inherit these serialized members.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction
{
    [DataContract]
    public class ControleActionRowDetailsData
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public short IdType { get; set; }

        [DataMember]
        public int IdEmetteur { get; set; } // Emetteur

        [DataMember]
        public int? IdUtilisateurResponsable { get; set; }

        [DataMember]
        public DateTime DateCreation { get; set; } // DateCreation

        [DataMember]
        public DateTime? DateResolution { get; set; } // DateResolution

        [DataMember]
        public int MouvementsAffectes { get; set; } // Mouvements Affectes
    }
}
