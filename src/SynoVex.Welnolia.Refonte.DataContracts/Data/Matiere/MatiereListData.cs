/*
 * Serialized list row for a Matiere authority entry. One constructor starts from an id under the
 * Matiere authority entity type and gives the row an empty subdivision category list. The other
 * copies an existing row member by member, rebuilding the origin reference and the byte list
 * rather than sharing them.
 */
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere
{
    [DataContract]
    public class MatiereListData : EntiteReferenceLibelle
    {
        [DataMember]
        public EntiteReference EntiteReferenceOrigin;
        [DataMember]
        public string NoCalipse { get; set; }
        [DataMember]
        public string IdNoticeObvoLio { get; set; }
        [DataMember]
        public string IdNoticeObvoLioPrevu { get; set; }
        [DataMember]
        public byte IdCategorie { get; set; }
        [DataMember]
        public byte IdTypeAutorite { get; set; }
        [DataMember]
        public byte? IdTypeEmploi { get; set; }
        [DataMember]
        public byte? IdTypeSubGeo { get; set; }
        [DataMember]
        public bool? RenvoiOrientation { get; set; }
        [DataMember]
        public bool? RenvoiEquivalence { get; set; }
        [DataMember]
        public bool IsUniquementMatière { get; set; }
        [DataMember]
        public byte IdEtat { get; set; }
        [DataMember]
        public byte IdStatut { get; set; }
        [DataMember]
        public byte IdSource { get; set; }
        [DataMember]
        public byte NiveauLiaisonObvoLio { get; set; }
        [DataMember]
        public IList<byte> IdCategorieSubDiv { get; set; }
        [DataMember]
        public string ISNI { get; set; }
        [DataMember]
        public string ARK { get; set; }
        [DataMember]
        public byte? HasGenreForme { get; set; }
        [DataMember]
        public byte IdFournisseur { get; set; }

        public MatiereListData(int id)
            : base(Constants.Global.TypeEntite.IdMatiereAutorite, id)
        {
            IdCategorieSubDiv = new List<byte>();
        }

        /// <summary>
        /// Copy constructor. A null EntiteReferenceOrigin stays null; a null IdCategorieSubDiv
        /// throws ArgumentNullException.
        /// </summary>
        public MatiereListData(MatiereListData other) : base(other.EntiteReference, other.Libelle)
        {
            // Builds a new EntiteReference from the origin's type and id, so later changes to the
            // source row's origin object do not show up in the copy.
            EntiteReferenceOrigin = other.EntiteReferenceOrigin == null ? null : new EntiteReference(other.EntiteReferenceOrigin.IdTypeEntite, other.EntiteReferenceOrigin.Id);
            // Strings and value-typed members are assigned directly; strings are immutable, so one
            // row cannot change the other through them.
            NoCalipse = other.NoCalipse;
            IdNoticeObvoLio = other.IdNoticeObvoLio;
            ISNI = other.ISNI;
            ARK = other.ARK;  
            IdNoticeObvoLioPrevu = other.IdNoticeObvoLioPrevu;
            IdCategorie = other.IdCategorie;
            HasGenreForme = other.HasGenreForme;
            IdTypeAutorite = other.IdTypeAutorite;
            IdTypeEmploi = other.IdTypeEmploi;
            IdTypeSubGeo = other.IdTypeSubGeo;
            RenvoiOrientation = other.RenvoiOrientation;
            RenvoiEquivalence = other.RenvoiEquivalence;
            IsUniquementMatière = other.IsUniquementMatière;
            IdEtat = other.IdEtat;
            IdStatut = other.IdStatut;
            IdSource = other.IdSource;
            NiveauLiaisonObvoLio = other.NiveauLiaisonObvoLio;
            // This creates a new list with the same bytes, so adding to or removing from one row's
            // list leaves the other unchanged. Every member declared in this class is copied here,
            // so any member added later must be added to this constructor too.
            IdCategorieSubDiv = new List<byte>(other.IdCategorieSubDiv);
            IdFournisseur = other.IdFournisseur;
        }
    }
}
