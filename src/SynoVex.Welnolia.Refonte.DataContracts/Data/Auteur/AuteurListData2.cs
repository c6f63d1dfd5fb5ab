/*
 * Describes a flat author row for lists, built on EntiteReferenceLibelle with the author entity
 * type. Compared with AuteurListData, it stores Etat, Statut and Source as byte ids and all forms
 * in one ListForme string. Most optional links are nullable ids. The constructor sets nothing
 * beyond the base, so every list here starts null.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur
{
    [DataContract]
    public class AuteurListData2 : EntiteReferenceLibelle
    {
        [DataMember]
        public string NoCalipse { get; set; }

        [DataMember]
        public string IdNoticeObvoLio { get; set; }

        [DataMember]
        public string IdNoticeObvoLioPrevu { get; set; }

        [DataMember]
        public string ISNI { get; set; }

        [DataMember]
        public string ARK { get; set; }

        [DataMember]
        public byte IdCategorie { get; set; }

        [DataMember]
        public byte IdFournisseur { get; set; }

        /// <summary>
        /// Nullable, unlike the int in AuteurListData, so an absent link is null rather than 0.
        /// </summary>
        [DataMember]
        public int? IdPersonne { get; set; }

        [DataMember]
        public byte? IdSexe { get; set; }

        [DataMember]
        public int? IdPaysNaissance { get; set; }

        [DataMember]
        public short? IdProfession { get; set; }

        [DataMember]
        public byte? IdEpoque { get; set; }

        [DataMember]
        public byte? IdPeriodeHistorique { get; set; }

        [DataMember]
        public int? IdCollectivite { get; set; }

        [DataMember]
        public byte? IdGenreCollectivite { get; set; }

        [DataMember]
        public int? IdCongres { get; set; }

        [DataMember]
        public byte? IdGenreCongres { get; set; }

        [DataMember]
        public byte IdRapprochement { get; set; }

        /// <summary>
        /// One string in place of the FormeAutorite, FormeRejetes and FormeParalleles lists of
        /// AuteurListData; nothing here builds or splits it.
        /// </summary>
        [DataMember]
        public string ListForme { get; set; }

        /// <summary>
        /// As a list it holds any number of nationality ids, compared with the two fixed fields of
        /// AuteurListData.
        /// </summary>
        [DataMember]
        public IList<int> IdsNationalite { get; set; }

        [DataMember]
        public string DateDebutNaissance { get; set; }

        [DataMember]
        public string DateFinMort { get; set; }

        [DataMember]
        public IList<short> IdsLangueEcriture { get; set; }

        [DataMember]
        public IList<short> IdsLangueTraduction { get; set; }

        [DataMember]
        public IList<short> IdsDistinction { get; set; }

        [DataMember]
        public IList<short> IdsPrixLitteraire { get; set; }

        [DataMember]
        public byte IdEtat { get; set; }

        [DataMember]
        public byte IdStatut { get; set; }

        [DataMember]
        public byte IdSource { get; set; }

        /// <summary>
        /// Typed here, whereas AuteurListData exposes this value as a raw byte.
        /// </summary>
        [DataMember]
        public NiveauLiaisonObvoLio NiveauLiaisonObvoLio { get; set; }


        public AuteurListData2(int idAuteur) : base(Constants.Global.TypeEntite.IdAuteur, idAuteur)
        {
        }
    }
}
