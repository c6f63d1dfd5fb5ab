using System;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX
{
	/// <summary>
	/// List entry for a deleted record, registered under EnregistrementSupprime with the movement
	/// id as its key, not the record id.
	/// </summary>
	[DataContract]
	public class SuppressionListData : EntiteReferenceLibelle
	{
        /// <summary>
        /// IdEnregistrement is not set here, so it stays zero until the caller fills it.
        /// </summary>
        public SuppressionListData(int idMouvement)
            : base(EntiteReferenceCode.EnregistrementSupprime, idMouvement)
        {
            IdMouvement = idMouvement;
        }

        /// <summary>
        /// Id du mouvement
        /// </summary>
        [DataMember]
        public int IdMouvement { get; set; }

        /// <summary>
        /// Serialized alongside IdMouvement; it is set separately, never by the constructor.
        /// </summary>
        [DataMember] public int IdDernierMouvement { get; set; }

        /// <summary>
        /// Id de l'enregistrement
        /// </summary>
        [DataMember]
        public int IdEnregistrement { get; set; }

        /// <summary>
        /// Id du fournisseur
        /// </summary>
        [DataMember]
        public Fournisseur IdFournisseur { get; set; }

        /// <summary>
        /// Titre
        /// </summary>
        [DataMember]
        public string Titre { get; set; }

        /// <summary>
        /// Auteurs
        /// </summary>
        [DataMember]
        public string Auteurs { get; set; }

        /// <summary>
        /// Marque
        /// </summary>
        [DataMember]
        public string Marque { get; set; }

        /// <summary>
        /// Date parution
        /// </summary>
        [DataMember]
        public DateTime? DateParution { get; set; }

        /// <summary>
        /// Date de création de l'enregistrement supprimé
        /// </summary>
        [DataMember]
        public DateTime QuandCreation { get; set; }

        /// <summary>
        /// Date de suppression de l'enregistrement supprimé
        /// </summary>
        [DataMember]
        public DateTime QuandSuppression { get; set; }

        /// <summary>
        /// EAN Numérique
        /// </summary>
        [DataMember]
        public string EANNumerique { get; set; }

        /// <summary>
        /// EAN Papier
        /// </summary>
        [DataMember]
        public string EANPapier { get; set; }

        /// <summary>
        /// Disponibilité de l'enregistrement
        /// </summary>
        [DataMember]
        public byte? IdDisponibilite { get; set; }

        /// <summary>
        /// Format d'origine du fichier
        /// </summary>
        [DataMember]
        public short? IdFormatFichier { get; set; }
    }
}
