/*
 * Serializable list row shared across entity kinds. The public constructor accepts any entity type
 * and id, and regions group the members used for ActeurJuridique, ActeurPhysique and Marque rows.
 * A protected copy constructor lets derived row types start from an existing row.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
    [DataContract]
    public class SocieteListData : EntiteReferenceLibelle
    {
        public SocieteListData(byte idTypeEntite, int id)
            : base(new EntiteReference(idTypeEntite, id))
        {
        }

        /// <summary>
        /// Copies the base EntiteReference and Libelle, plus each of the sixteen properties
        /// declared in this class, by plain assignment, so reference-typed values are shared rather
        /// than cloned. Any property added to this class must also be assigned here, or derived
        /// copies will lose it.
        /// </summary>
        protected SocieteListData(SocieteListData other)
            : base(other.EntiteReference, other.Libelle)
        {
            NoCalipse = other.NoCalipse;
			IdCategorieJuridique = other.IdCategorieJuridique;
            SegmentsISBN = other.SegmentsISBN;
            Etat = other.Etat;
            Statut = other.Statut;
            IdFormeJuridique = other.IdFormeJuridique;
            DateDebut = other.DateDebut;
            DateFin = other.DateFin;
            IdNationalite = other.IdNationalite;
            CNUFDistributeur = other.CNUFDistributeur;
            CNUFs = other.CNUFs;
            IdentifiantsNationaux = other.IdentifiantsNationaux;
            CntMarques = other.CntMarques;
	        IdUtilisateurSuiviPar = other.IdUtilisateurSuiviPar;
            IdUtilisateurSuiviParLibelle = other.IdUtilisateurSuiviParLibelle;

            CnufEditeur = other.CnufEditeur;
		}

        [DataMember]
        public string NoCalipse { get; set; }

        [DataMember]
        public byte? IdCategorieJuridique { get; set; }

        /// <summary>
        /// A single string here, unlike the ISBN segment lists in MarqueData.
        /// </summary>
        [DataMember]
        public string SegmentsISBN { get; set; }


        [DataMember]
        public int? IdUtilisateurSuiviPar { get; set; }

        [DataMember]
        public string IdUtilisateurSuiviParLibelle { get; set; }

        [DataMember]
        public string CnufEditeur { get; set; }

        #region Specifiques ActeurJuridique

        [DataMember]
        public Etat Etat { get; set; }

        [DataMember]
        public Statut Statut { get; set; }

        [DataMember]
        public short? IdFormeJuridique { get; set; }

        [DataMember]
        public string DateDebut { get; set; }

        [DataMember]
        public string DateFin { get; set; }

        [DataMember]
        public int? IdNationalite { get; set; }

        [DataMember]
        public string CNUFDistributeur { get; set; }

        #endregion

        #region Specifiques ActeurPhysique

        /// <summary>
        /// CNUFs and IdentifiantsNationaux are single strings despite their plural names.
        /// </summary>
        [DataMember]
        public string CNUFs { get; set; }

        [DataMember]
        public string IdentifiantsNationaux { get; set; }

        #endregion

        #region Specifiques Marque

        /// <summary>
        /// Nullable, so an absent count can be told apart from a count of zero.
        /// </summary>
        [DataMember]
        public int? CntMarques { get; set; }

        #endregion
    }
}
