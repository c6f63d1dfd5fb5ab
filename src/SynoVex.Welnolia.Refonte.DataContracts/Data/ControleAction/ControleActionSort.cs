/*
 * Names one sortable column of the control-action list and whether to sort it descending.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction
{
    [DataContract]
    public class ControleActionSort
    {
        [DataMember]
        public OrderBy Sort { get; set; }

        [DataMember]
        public bool Descending { get; set; }

        /// <summary>
        /// Values follow declaration order, 0 to 5, so inserting a member shifts the later ones.
        /// </summary>
        public enum OrderBy
        {
            Emetteur,
            Type,
            Libelle,
            DateCreation,
            DateResolution,
            UtilisateurResponsable,
        }
    }
}
