/*
 * Carries one control-action entry for list display, extending the labelled base with type,
 * priority, sender, creation and resolution dates, responsible user, entry pole and change
 * version.
 */
using SynoVex.Welnolia.Refonte.Constants;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction
{
    [DataContract]
    public class ControleActionListData : EntiteReferenceLibelle
    {
        /// <summary>
        /// Every instance gets the same entity-type constant from Constants, so callers supply only
        /// the id and the label.
        /// </summary>
        public ControleActionListData(int id, string libelle) : base(Constants.Global.TypeEntite.IdControleAction, id, libelle)
        { }

        [DataMember]
        public short IdType { get; set; }

        [DataMember]
        public byte Priorite { get; set; }

        [DataMember]
        public int IdEmetteur { get; set; }

        [DataMember]
        public DateTime DateCreation { get; set; }

        [DataMember]
        public DateTime? DateResolution { get; set; }

        [DataMember]
        public int? IdUtilisateurResponsable { get; set; }

        [DataMember]
        public short? IdPoleSaisie { get; set; }

        [DataMember]
        public long? ChangeVersion { get; set; }
    }
}
