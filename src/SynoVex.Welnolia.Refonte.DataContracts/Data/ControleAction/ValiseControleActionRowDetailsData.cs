/*
 * Row-details contract for a controle-action row tied to a valise. It has the same shape as the
 * fichier variant, with IdValise as its key.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction
{
    [DataContract]
    public class ValiseControleActionRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public int IdValise { get; set; }

        [DataMember]
        public DateTime DateLivraison { get; set; }

        [DataMember]
        public string Nom { get; set; }

        /// <summary>
        /// Being a byte, IdFournisseur can only carry values 0 to 255.
        /// </summary>
        [DataMember]
        public byte IdFournisseur { get; set; }
    }
}
