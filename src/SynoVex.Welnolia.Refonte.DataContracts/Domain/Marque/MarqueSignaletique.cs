/*
 * Holds a marque's editable signalétique: appellations, editorial department, products,
 * specialities, follow-up user, comments, identifiers and several flags. ServerCreate fixes
 * IdMarque, which is the only member with a private setter. Every other member can be assigned
 * freely and starts at its default. PrepareForUpdate trims the object before it is written back.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque {
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class MarqueSignaletique : DomainBase {
        #region Membres

        [DataMember]
        public int IdMarque { get; private set; }
        [DataMember]
        public IList<Appellation> AppellationList { get; set; }
        /// <summary>
        /// Holds the chosen department id. _DepartementEditorialList beside it holds id/label
        /// pairs, and PrepareForUpdate drops only that list.
        /// </summary>
        [DataMember]
        public int? IdDepartementEditorial { get; set; }
        [DataMember]
        public ICollection<Int16> IdProduitSet { get; set; }
        [DataMember]
        public IList<IdLibelle<Int32>> _DepartementEditorialList { get; set; }
        [DataMember]
        public String LieuDePublication { get; set; }
        [DataMember]
        public Int32? IdUtilisateurSuiviPar { get; set; }
        [DataMember]
        public IList<IdLibelle<Int32>> _SuiviParList { get; set; }
        [DataMember]
        public String Commentaire { get; set; }
        [DataMember]
        public string CommentaireEditorial { get; set; }
        [DataMember]
        public String CnufEditeur { get; set; }
        [DataMember]
        public bool AnnonceurLH { get; set; }
        [DataMember]
        public bool Predictible { get; set; }
        [DataMember]
        public bool PerimetreWelnolia { get; set; }
        [DataMember]
        public ICollection<Int16> IdSpecialiteList { get; set; }
        [DataMember]
        public bool _AjIsNationaliteCanada { get; set; }
        [DataMember]
        public String NoBtlf { get; set; }
        [DataMember]
        public String NoBtlf_New { get; set; }
        [DataMember]
        public Boolean? CoordonnéesPersonnelles { get; set; }

        #endregion Membres

        #region Methodes

        /// <summary>
        /// Méthode appelée par le DomainService avant l'update d'un objet dans la base
        /// </summary>
        public override void PrepareForUpdate() {
            // Clears only the department list. IdDepartementEditorial, _SuiviParList and every
            // other member keep their values, so the selected department id is still present for
            // the update.
            _DepartementEditorialList = null;
        }


        public static MarqueSignaletique ServerCreate(int idMarque) {
            return new MarqueSignaletique(idMarque);
        }

        /// <summary>
        /// Private, so outside this class ServerCreate is the only way to construct one, and
        /// IdMarque is set exactly once.
        /// </summary>
        private MarqueSignaletique(int idMarque) {
            this.IdMarque = idMarque;
        }

        #endregion Methodes
    }
}
