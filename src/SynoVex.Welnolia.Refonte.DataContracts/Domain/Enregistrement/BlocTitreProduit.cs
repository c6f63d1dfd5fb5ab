/*
 * Data contract for a product title block. The record id, block id and title details are fixed at
 * creation by ServerCreate, and only the Significatif flag can be set afterward. PrepareForUpdate
 * is overridden with an empty body, so nothing is cleared before an update.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class BlocTitreProduit : DomainBase
    {
        [DataMember]
        public int IdEnregistrement { get; private set; }

        [DataMember]
        public long IdBlocTitre { get; private set; }

        [DataMember]
        public TitreDetails TitreDetails { get; private set; }

        [DataMember]
        public bool Significatif { get; set; }

        #region ServerCreate
        public override void PrepareForUpdate()
        {
        }

        /// <summary>
        /// Stores the TitreDetails reference it is given, null included.
        /// </summary>
        public static BlocTitreProduit ServerCreate(int idEnregistrement, long idBlocTitre, TitreDetails titreDetails)
        {
            return new BlocTitreProduit(idEnregistrement, idBlocTitre, titreDetails);
        }

        private BlocTitreProduit(int idEnregistrement, long idBlocTitre, TitreDetails titreDetails)
        {
            IdEnregistrement = idEnregistrement;
            IdBlocTitre = idBlocTitre;
            this.TitreDetails = titreDetails;
        }
        #endregion
    }
}
