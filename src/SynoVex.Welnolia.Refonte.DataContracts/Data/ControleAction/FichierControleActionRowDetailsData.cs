/*
 * Row-details contract for a controle-action row tied to a fichier. It adds IdFichier, a delivery
 * date, a name and IdFournisseur to the inherited ControleActionRowDetailsData members.
 */
using System;
using System.Runtime.Serialization;


namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction
{
    [DataContract]
    public class FichierControleActionRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public int IdFichier { get; set; }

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
