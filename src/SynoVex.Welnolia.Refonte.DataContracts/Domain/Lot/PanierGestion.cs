/*
 * Management view of one basket: its state as an id/label pair, four QuandQui stamps for creation
 * and the successive validations, and a CanValidate flag with a free-text reason. IdPanier is set
 * only through ServerCreate or deserialization.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot
{
    [DataContract]
    public class PanierGestion : DomainBase
    {
        [DataMember]
        public int IdPanier
        {
            get;
            private set;
        }

        [DataMember]
        public IdLibelle<byte> Etat
        {
            get;
            set;
        }

        [DataMember]
        public QuandQui Creation { get; set; }

        [DataMember]
        public QuandQui ValidationCCRE { get; set; }

        [DataMember]
        public QuandQui ValidationSCAN { get; set; }

        [DataMember]
        public QuandQui ValidationEnvois { get; set; }

        [DataMember]
        public bool CanValidate { get; set; }

        /// <summary>
        /// Independent of CanValidate in this class; nothing here clears it when CanValidate
        /// changes.
        /// </summary>
        [DataMember]
        public string RaisonNonValidation { get; set; }

        public static PanierGestion ServerCreate(int idPanier)
        {
            return new PanierGestion(idPanier);
        }

        private PanierGestion(int idPanier)
        {
            IdPanier = idPanier;
        }
    }
}
