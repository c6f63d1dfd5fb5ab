/*
 * Carries the full record of one author in a data contract. Instances come only from ServerCreate,
 * which runs the private constructor. That constructor ties the record to an author-typed
 * EntiteReference in the base class and creates every list property empty, so callers add items in
 * place without a null check. The nested Note type is also used by AuteurDataObvoLio.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur
{
    [DataContract]
    public class AuteurData : CommonData, IGestionEtatStatutSourceNiveauLiaisonObvoLioData
    {
        /// <summary>
        /// This is the only public way to create an instance, because the constructor is private.
        /// Both values are forwarded unchanged: ServerCreate(42, 1) yields a record whose base
        /// reference carries author id 42 and whose IdCategorie is 1.
        /// </summary>
        public static AuteurData ServerCreate(int idAuteur, byte idCategorie)
        {
            return new AuteurData(idAuteur, idCategorie);
        }

        /// <summary>
        /// The author id goes only into the base EntiteReference, together with
        /// TypeEntite.IdAuteur; this class declares no other author id.
        /// </summary>
        private AuteurData(int idAuteur, byte idCategorie)
            : base(new EntiteReference(Constants.Global.TypeEntite.IdAuteur, idAuteur))
        {
            IdCategorie = idCategorie;

            // Each bool is paired with a QuandQui. Because this is a list and not a dictionary,
            // the same bool may appear many times and insertion order is kept.
            RapprochementHistorique = new List<KeyValuePair<bool, QuandQui>>();

            FormesRejetees = new List<string>();

            FormesParalleles = new List<string>();

            DistinctionsObtenues = new List<string>();

            PrixLitterairesObtenus = new List<string>();

            AuteursLiees = new List<IdLibelle<int>>();

            TypeContribution = new List<string>();

            Notes = new List<Note>();
        }


        [DataMember]
        public byte IdCategorie { get; set; }

        /// <summary>
        /// IdPersonne, IdCollectivite and IdCongres are nullable, so an unset link is null rather
        /// than 0; AuteurListData uses plain int for the same names.
        /// </summary>
        [DataMember]
        public int? IdPersonne { get; set; }

        [DataMember]
        public int? IdCollectivite { get; set; }

        [DataMember]
        public int? IdCongres { get; set; }

        [DataMember]
        public int? IdMatiere { get; set; }

        [DataMember]
        public Source Source { get; set; }

        [DataMember]
        public byte NiveauLiaisonObvoLio { get; set; }

        /// <summary>
        /// The setter is private here, as on FormesRejetees, FormesParalleles and Notes, so callers
        /// can only change the contents of the list built in the constructor.
        /// </summary>
        [DataMember]
        public IList<KeyValuePair<bool, QuandQui>> RapprochementHistorique { get; private set; }


        [DataMember]
        public string FormeAutorite { get; set; }

        [DataMember]
        public string FormeNominaleAutorite { get; set; }

        [DataMember]
        public string CategorieAuteur { get; set; }

        [DataMember]
        public string NoWelnolia { get; set; }

        [DataMember]
        public string NoObvoLio { get; set; }

        [DataMember]
        public string ARK { get; set; }

        [DataMember]
        public string ISNI { get; set; }

        [DataMember]
        public bool NPU { get; set; }

        [DataMember]
        public IList<string> FormesRejetees { get; private set; }

        [DataMember]
        public IList<string> FormesParalleles { get; private set; }

        [DataMember]
        public string Sexe { get; set; }

        [DataMember]
        public string GenreCollectivite { get; set; }

        [DataMember]
        public string GenreCongres { get; set; }

        [DataMember]
        public string Nationalite { get; set; }

        [DataMember]
        public string NoteNationalite { get; set; }

        [DataMember]
        public string PaysDeNaissance { get; set; }

        [DataMember]
        public string DateDebutTexte { get; set; }

        [DataMember]
        public string DateDebut { get; set; }

        [DataMember]
        public string DateFinTexte { get; set; }

        [DataMember]
        public string DateFin { get; set; }

        [DataMember]
        public string Epoque { get; set; }

        [DataMember]
        public string PeriodeHistorique { get; set; }

        [DataMember]
        public string Commentaire { get; set; }
        
        [DataMember]
        public string Profession { get; set; }

        [DataMember]
        public string NoteProfession { get; set; }

        [DataMember]
        public string SourceNote { get; set; }

        [DataMember]
        public string Adresse { get; set; }

        [DataMember]
        public string LanguesEcriture { get; set; }

        [DataMember]
        public string LanguesTraduction { get; set; }

        [DataMember]
        public string NoteBiographique { get; set; }

        /// <summary>
        /// The setter is internal, as on PrixLitterairesObvenus' neighbours PrixLitterairesObtenus
        /// and AuteursLiees: code in this assembly may swap the whole list, while other callers
        /// only edit its contents.
        /// </summary>
        [DataMember]
        public IList<string> DistinctionsObtenues { get; internal set; }

        [DataMember]
        public IList<string> PrixLitterairesObtenus { get; internal set; }

        [DataMember]
        public IList<IdLibelle<int>> AuteursLiees { get; internal set; }

        /// <summary>
        /// Unlike the other lists, this one has a public setter, so any caller may replace it,
        /// including with null.
        /// </summary>
        [DataMember]
        public IList<string> TypeContribution { get; set; }

        [DataMember]
        public string CreationObvoLioQuand { get; set; }

        [DataMember]
        public decimal? Ingres_au_cnonotice { get; set; }

        [DataMember]
        public IList<Note> Notes { get; private set; }

        [DataContract]
        public class Note
        {
            [DataMember]
            public string Libelle { get; set; }

            [DataMember]
            public IList<string> Texte { get; set; }
        }
    }
}
