/*
 * A flat, serializable line that pairs a question and its answer with a record, its management
 * block and an optional title rank, plus the type, sender and resolution date of an optional
 * control action.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction
{
    [DataContract]
    public class EnregistrementFD
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public short IdBlocGestion { get; set; }

        [DataMember]
        public int IdEnregistrement { get; set; }

        [DataMember]
        public short? RangTitre { get; set; }

        [DataMember]
        public string Question { get; set; }

        [DataMember]
        public string Reponse { get; set; }

        /// <summary>
        /// This id is nullable, unlike IdType and IdEmetteur, which always carry a value even when
        /// it is 0.
        /// </summary>
        [DataMember]
        public int? IdControleAction { get; set; }

        [DataMember]
        public short IdType { get; set; }

        [DataMember]
        public int IdEmetteur { get; set; }

        [DataMember]
        public DateTime? DateResolution { get; set; }
    }
}
