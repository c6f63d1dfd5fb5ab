/*
 * Describes an author row for lists, built on EntiteReferenceLibelle with the author entity type.
 * It mixes typed values (Etat, Statut, Source, Fournisseur) with raw ids and id lists.
 * AuteurListData2 carries a similar row as plain bytes plus one form string. The constructor
 * creates only the three FormeAffichable lists; every other list starts null.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur
{
    [DataContract]
    public class AuteurListData : EntiteReferenceLibelle
    {
        [DataMember]
        public byte IdCategorie { get; set; }

        /// <summary>
        /// This is a plain int, not nullable as in AuteurData, so a missing link reads as 0. The
        /// same holds for IdCollectivite and IdCongres, and the byte genre ids also default to 0.
        /// </summary>
        [DataMember]
        public int IdPersonne { get; set; }

        [DataMember]
        public int IdCollectivite { get; set; }

        [DataMember]
        public byte IdGenreCollectivite { get; set; }

        [DataMember]
        public int IdCongres { get; set; }

        [DataMember]
        public byte IdGenreCongres { get; set; }

        [DataMember]
        public Etat Etat { get; set; }

        [DataMember]
        public Statut Statut { get; set; }

        [DataMember]
        public Source Source { get; set; }

        [DataMember]
        public Fournisseur Fournisseur { get; set; }

        /// <summary>
        /// A raw byte here, while AuteurListData2 uses the NiveauLiaisonObvoLio type for the same
        /// information.
        /// </summary>
        [DataMember]
        public byte NiveauLiaisonObvoLio { get; set; }

        [DataMember]
        public bool Rapproche { get; set; }

        [DataMember]
        public IList<FormeAffichable> FormeAutorite { get; set; }

        [DataMember]
        public IList<FormeAffichable> FormeRejetes { get; set; }

        [DataMember]
        public IList<FormeAffichable> FormeParalleles { get; set; }

        /// <summary>
        /// Starts null, like the language, distinction and prize id lists below, because the
        /// constructor does not create them.
        /// </summary>
        [DataMember]
        public IList<int> AuteurLies { get; set; }

        [DataMember]
        public bool IsAuteur { get; set; }

        [DataMember]
        public IList<short> IdLangueEcritureList { get; set; }

        [DataMember]
        public IList<short> IdLangueTraductionList { get; set; }


        [DataMember]
        public string DateDebutNaissance { get; set; }

        [DataMember]
        public string DateFinMort { get; set; }

        [DataMember]
        public byte? IdEpoque { get; set; }

        [DataMember]
        public byte? IdPeriodeHistorique { get; set; }

        /// <summary>
        /// Holds two single nationality ids, where AuteurListData2 holds the list IdsNationalite.
        /// Each defaults to 0 when unset.
        /// </summary>
        [DataMember]
        public int IdNationalite { get; set; }

        [DataMember]
        public int IdNationalite2 { get; set; }

        [DataMember]
        public int IdPaysNaissance { get; set; }

        /// <summary>
        /// A byte code here, while AuteurData keeps Sexe as a string.
        /// </summary>
        [DataMember]
        public byte Sexe { get; set; }

        [DataMember]
        public IList<short> IdDistinction { get; set; }

        [DataMember]
        public IList<short> IdPrixLitteraire { get; set; }


        /// <summary>
        /// Spelled NoObvolio, unlike NoObvoLio on AuteurData. The DataMember sets no Name, so the
        /// property name is the serialized name and renaming it changes the contract.
        /// </summary>
        [DataMember]
        public string NoObvolio { get; set; }

        [DataMember]
        public string NoObvoLioPrevu { get; set; }

        [DataMember]
        public string NoAuteur { get; set; }

        [DataMember]
        public decimal? Ingres_au_cnonotice { get; set; }

        [DataMember]
        public string ARK { get; set; }

        [DataMember]
        public string ISNI { get; set; }



        /// <summary>
        /// The id goes to the base with TypeEntite.IdAuteur, as in AuteurData and AuteurListData2.
        /// </summary>
        public AuteurListData(int idAuteur) : base(Constants.Global.TypeEntite.IdAuteur, idAuteur)
        {
            FormeAutorite = new List<FormeAffichable>();
            FormeParalleles = new List<FormeAffichable>();
            FormeRejetes = new List<FormeAffichable>();
        }
    }
}
