/*
 * Describes a deleted record for serialization: a movement id, which the constructor also hands to
 * the base as its reference key, plus an optional paper record id.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX
{
    [DataContract]
    public class SuppressionData : EntiteReferenceLibelle
    {
        public SuppressionData(int idMouvement)
            : base(EntiteReferenceCode.EnregistrementSupprime, idMouvement)
        {
            // IdMouvement starts equal to the id passed to the base constructor, but its public
            // setter can later change it on its own.
            IdMouvement = idMouvement;
        }

        /// <summary>
        /// Id du mouvement
        /// </summary>
        [DataMember]
        public int IdMouvement { get; set; }

        /// <summary>
        /// Id de l'enregistrement papier
        /// </summary>
        [DataMember]
        public int? IdEnregistrementPapier { get; set; }
    }
}
