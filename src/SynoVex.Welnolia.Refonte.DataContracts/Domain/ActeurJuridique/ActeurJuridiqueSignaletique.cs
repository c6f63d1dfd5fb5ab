/*
 * Carries, as a data contract, the data of the item identified by IdActeurJuridique: appellations,
 * legal category and form, string dates, comments, activities, product and contract-type sets, and
 * national identifiers. Instances are created only through ServerCreate, which fixes the id. The
 * private setter still lets DataContractSerializer fill the id from data. The underscore-prefixed
 * booleans are serialized like the other members and carry no logic here.
 */
using SynoVex.Welnolia.Refonte.Constants.Societe;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique
{
    [DataContract]
    public class ActeurJuridiqueSignaletique : DomainBase, IActeurJuridiqueActivitéCommon
    {
        [DataMember]
        public int IdActeurJuridique { get; private set; }
        [DataMember]
        public IList<Societe.Appellation> AppellationList { get; set; }
        [DataMember]
        public byte IdCategorieJuridique { get; set; }
        [DataMember]
        public short? IdFormeJuridique { get; set; }
        [DataMember]
        public int IdLocaliteNationalite { get; set; }
        /// <summary>
        /// Stored as free text; no date format is checked here, and the same holds for DateFin.
        /// </summary>
        [DataMember]
        public string DateDebut { get; set; }
        [DataMember]
        public string DateFin { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public string CommentaireEditorial { get; set; }
        [DataMember]
        public short IdActivitePrincipale { get; set; }
        [DataMember]
        public short IdActiviteEdition { get; set; }
        [DataMember]
        public ICollection<short> IdTypeContratAuteurSet { get; set; }
        [DataMember]
        public ICollection<short> IdProduitSet { get; set; }
        [DataMember]
        public IList<LocalIdentifiantNational> IdentifiantNationalList { get; set; }
        [DataMember]
        public bool Predictible { get; set; }
        [DataMember]
        public bool PerimetreWelnolia { get; set; }
        [DataMember]
        public string NoBtlf { get; set; }
        [DataMember]
        public string NoBtlf_New { get; set; }

        [DataMember]
        public bool _HasMarques { get; set; }
        [DataMember]
        public bool _HasDépartementsEditoriaux { get; set; }
        [DataMember]
        public bool _HasExplicitDépartementCommercial { get; set; }
        [DataMember]
        public bool _HasLiensDeCommercialisationDiffusion { get; set; }
        [DataMember]
        public bool _HasLiensDeCommercialisationDistribution { get; set; }

        /// <summary>
        /// The only way to get a new instance, since the constructor is private. Every other member
        /// keeps its default, so lists and sets start null.
        /// </summary>
        public static ActeurJuridiqueSignaletique ServerCreate(int idActeurJuridique)
        {
            return new ActeurJuridiqueSignaletique(idActeurJuridique);
        }

        private ActeurJuridiqueSignaletique(int idActeurJuridique)
        {
            this.IdActeurJuridique = idActeurJuridique;                   
        }

        /// <summary>
        /// Pairs an identifier string with a short type id; IdentifiantNationalList can hold
        /// several of them.
        /// </summary>
        [DataContract]
        public class LocalIdentifiantNational
        {
            [DataMember]
            public short IdType { get; set; }
            [DataMember]
            public string Identifiant { get; set; }
        }
    }
}
