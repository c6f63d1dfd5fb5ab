using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX
{
	/// <summary>
	/// List entry for a product movement. It is registered under the EnregistrementSupprime
	/// reference code, the same code as the deletion classes, keyed by movement id, so references
	/// built from this entry carry that code.
	/// </summary>
	[DataContract]
	public class MouvementListData : EntiteReferenceLibelle
	{
        /// <summary>
        /// Only IdMouvement is set; IdFichier and the other ids stay zero until assigned.
        /// </summary>
        public MouvementListData(int idMouvement)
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
        /// Id du fichier
        /// </summary>
        [DataMember]
        public int IdFichier { get; set; }

        /// <summary>
        /// Nom du fichier
        /// </summary>
        [DataMember]
        public string NomFichier { get; set; }

        /// <summary>
        /// Id du fournisseur
        /// </summary>
        [DataMember]
        public Fournisseur IdFournisseur { get; set; }

        /// <summary>
        /// Nom du fournisseur
        /// </summary>
        [DataMember]
        public string NomFournisseur { get; set; }

        /// <summary>
        /// Date d'import
        /// </summary>
        [DataMember]
        public DateTime? QuandImport { get; set; }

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
        /// Etat du mouvement
        /// </summary>
        [DataMember]
        public byte IdEtat { get; set; }

        /// <summary>
        /// Format d'origine du fichier
        /// </summary>
        [DataMember]
        public short? IdFormatFichier { get; set; }

        /// <summary>
        /// Indique si le fichier entier est hors périmètre
        /// </summary>
        [DataMember]
        public bool HorsPerimetre { get; set; }

        /// <summary>
        /// Indique si le fichier contient du print on demand
        /// </summary>
        [DataMember]
        public bool PNB { get; set; }
	}
}
