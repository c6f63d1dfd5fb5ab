/*
 * Data contracts for the title blocks of a record. BlocTitre holds one title with its rank, kind
 * flags, work link, form links, contributions, mentions and per-kind property lists.
 * LiaisonTitreForme ties a title to a corporate body, a person, an exhibition or organizing
 * bodies. Members whose names start with an underscore carry lookup or display values. Each
 * class's PrepareForUpdate resets most of these, along with those of nested items, and leaves the
 * other fields as set. Ids with private setters are fixed by the ServerCreate factories.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class BlocTitre : DomainBase
    {
        [DataMember]
        public int IdEnregistrement { get; private set; }

        [DataMember]
        public long IdBlocTitre { get; private set; }

        [DataMember]
        public byte IdNiveauCompletudeTitre { get; set; }

        [DataMember]
        public byte Rang { get; set; }

        [DataMember]
        public bool _IsLast { get; set; }

        [DataMember]
        public bool IsTitreEnsemble { get; set; }

        [DataMember]
        public bool IsTitreContenu { get; set; }

        [DataMember]
        public int? IdOeuvre { get; set; }

        [DataMember]
        public RechercheControleResultTree.OeuvreNode _OeuvreTreeInfo { get; set; }

        [DataMember]
        public IList<LiaisonTitreForme> LiaisonTitreFormeList { get; set; }

        [DataMember]
        public int? IdSerieRevue { get; set; }

        [DataMember]
        public TitreDetails TitreDetails { get; set; }

        [DataMember]
        public TitreDetails _OeuvreTitreDetails { get; set; }

        [DataMember]
        public bool _IsTitreModifie { get; set; }

        [DataMember]
        public bool IsSignificatif { get; set; }

        [DataMember]
        public byte IdTypeTitre { get; set; }

        [DataMember]
        public bool IsCorrection { get; set; }

        [DataMember]
        public IList<ContributionAuteur> ContributionsAuteurs { get; private set; }

        [DataMember]
        public IList<ContributionAuteur> _AllContributionsAuteurs { get; private set; }

        [DataMember]
        public bool CreateOeuvreDerivee { get; set; }

        [DataMember]
        public bool KeepMentionsGroupesDeTitres { get; set; }

        [DataMember]
        public bool IsMentionGlobaleOPP { get; set; }

        [DataMember]
        public IList<string> Mentions { get; set; }

        [DataMember]
        public IList<TitreEnsembleProperties> TitreEnsemblePropertyList { get; set; }

        [DataMember]
        public IList<TitreContenuProperties> TitreContenuPropertyList { get; set; }

        [DataMember]
        public IList<EnregistrementFD> _FichesDialogueList { get; set; }

        [DataMember]
        public ICollection<Constants.Global.Source> SourceCollection { get; set; }

        [DataMember]
        public ICollection<Constants.Systeme.Fournisseur> FournisseurCollection { get; set; }

        /// <summary>
        /// Signed rank for dialogue records: positive for an ensemble title, negated for a content
        /// title, 0 when neither flag is set. IsTitreEnsemble wins if both flags are set. Example:
        /// Rang 3 gives 3 as an ensemble title and -3 as a content title. Casting to short lets the
        /// negation reach -255 for the largest byte.
        /// </summary>
        public short GetRangTitreForFicheDialogue()
        {
            if (IsTitreEnsemble)
                return Rang;
            else if (IsTitreContenu)
                return (short)(-Rang);

            return 0;
        }

        #region Nested class
        /// <summary>
        /// Settings of an ensemble title, tied to a block by IdBlocTitre, which only ServerCreate
        /// sets. BlocTitre.PrepareForUpdate blanks _Titre.
        /// </summary>
        [DataContract]
        public class TitreEnsembleProperties
        {
            [DataMember]
            public long IdBlocTitre { get; private set; }

            [DataMember]
            public string _Titre { get; set; }

            [DataMember]
            public string Numerotation { get; set; }

            [DataMember]
            public byte IdTypeNumerotation { get; set; }

            [DataMember]
            public bool IsTitreDependant { get; set; }
            #region ServerCreate
            public static TitreEnsembleProperties ServerCreate(long idBlocTitre)
            {
                return new TitreEnsembleProperties(idBlocTitre);
            }

            private TitreEnsembleProperties(long idBlocTitre)
            {
                IdBlocTitre = idBlocTitre;
            }
            #endregion
        }

        /// <summary>
        /// Settings of a content title, built the same way as TitreEnsembleProperties. _Titre is
        /// likewise blanked by BlocTitre.PrepareForUpdate.
        /// </summary>
        [DataContract]
        public class TitreContenuProperties
        {
            [DataMember]
            public long IdBlocTitre { get; private set; }

            [DataMember]
            public string _Titre { get; set; }

            [DataMember]
            public byte IdTypeTitre { get; set; }

            [DataMember]
            public bool Prioritaire { get; set; }
            #region ServerCreate
            public static TitreContenuProperties ServerCreate(long idBlocTitre)
            {
                return new TitreContenuProperties(idBlocTitre);
            }

            private TitreContenuProperties(long idBlocTitre)
            {
                IdBlocTitre = idBlocTitre;
            }
            #endregion
        }
        #endregion

        #region ServerCreate
        /// <summary>
        /// Clears _IsLast, the work tree info, the work title details, the full contribution list
        /// and the dialogue records, and blanks _Titre in both property lists. _IsTitreModifie and
        /// all editable fields are kept.
        /// </summary>
        public override void PrepareForUpdate()
        {
            _IsLast = false;
            _OeuvreTreeInfo = null;
            _OeuvreTitreDetails = null;
            _AllContributionsAuteurs = null;
            // Expects ContributionsAuteurs to be non-null, which the ServerCreate constructor
            // ensures. The two property lists below may be null and are checked first.
            foreach (ContributionAuteur c in ContributionsAuteurs)
                c.PrepareForUpdate();
            if (TitreEnsemblePropertyList != null)
                foreach (TitreEnsembleProperties t in TitreEnsemblePropertyList)
                    t._Titre = null;
            if (TitreContenuPropertyList != null)
                foreach (TitreContenuProperties t in TitreContenuPropertyList)
                    t._Titre = null;
            _FichesDialogueList = null;
        }

        public static BlocTitre ServerCreate(int idEnregistrement, long idBlocTitre)
        {
            return new BlocTitre(idEnregistrement, idBlocTitre);
        }

        /// <summary>
        /// Starts ContributionsAuteurs, _AllContributionsAuteurs and Mentions as empty lists. The
        /// property lists, form links, dialogue records and source and supplier collections stay
        /// null until set.
        /// </summary>
        private BlocTitre(int idEnregistrement, long idBlocTitre)
        {
            IdEnregistrement = idEnregistrement;
            IdBlocTitre = idBlocTitre;
            ContributionsAuteurs = new List<ContributionAuteur>();
            _AllContributionsAuteurs = new List<ContributionAuteur>();
            Mentions = new List<string>();
        }
        #endregion
    }

    /// <summary>
    /// Link between a title and the body, person or exhibition it refers to. Each linked body or
    /// person has an id, two underscore-prefixed name forms, and a proposed form object. The public
    /// parameterless constructor leaves IdRedactionLiaisonTitreForme null, whereas ServerCreate
    /// sets it.
    /// </summary>
    [DataContract]
    public class LiaisonTitreForme : DomainBase
    {
        public LiaisonTitreForme()
        {

        }

        [DataMember]
        public int? IdRedactionLiaisonTitreForme { get; private set; }

        [DataMember]
        public int? IdTitreForme { get; set; }

        [DataMember]
        public Constants.TitreForme.Categorie Categorie { get; set; }

        [DataMember]
        public int? IdCollectiviteAccueil { get; set; }

        [DataMember]
        public string _FormeNormeeCollectiviteAccueil { get; set; }

        [DataMember]
        public string _FormeNominaleCollectiviteAccueil { get; set; }

        [DataMember]
        public Domain.Collectivite.CollectiviteFormeData PropositionCollectiviteAccueilForme { get; set; }

        [DataMember]
        public string Ville { get; set; }

        [DataMember]
        public string Date { get; set; }

        [DataMember]
        public int? IdPersonne { get; set; }

        [DataMember]
        public string _FormeNormeePersonne { get; set; }

        [DataMember]
        public string _FormeNominalePersonne { get; set; }

        [DataMember]
        public Domain.Personne.PersonneFormeData PropositionPersonneForme { get; set; }

        [DataMember]
        public int? IdExposition { get; set; }

        [DataMember]
        public TitreDetails Titre { get; set; }

        [DataMember]
        public IList<CollectiviteOrganisatrice> CollectiviteOrganisatriceList { get; set; }

        [DataMember]
        public bool? CatalogueExposition { get; set; }

        [DataMember]
        public string DateDebut { get; set; }

        [DataMember]
        public string DateFin { get; set; }

        #region ServerCreate
        public static LiaisonTitreForme ServerCreate(int idRedactionLiaisonTitreForme)
        {
            return new LiaisonTitreForme(idRedactionLiaisonTitreForme);
        }

        /// <summary>
        /// Nulls the four name-form fields and those of each organizing body. A null organizer list
        /// is skipped. Ids, proposed forms and all other fields are kept.
        /// </summary>
        public override void PrepareForUpdate()
        {
            _FormeNormeeCollectiviteAccueil = null;
            _FormeNominaleCollectiviteAccueil = null;
            _FormeNormeePersonne = null;
            _FormeNominalePersonne = null;
            if (CollectiviteOrganisatriceList != null)
                foreach (CollectiviteOrganisatrice c in CollectiviteOrganisatriceList)
                {
                    c._FormeNormeeCollectivite = null;
                    c._FormeNominaleCollectivite = null;
                }
        }

        private LiaisonTitreForme(int idRedactionLiaisonTitreForme)
        {
            IdRedactionLiaisonTitreForme = idRedactionLiaisonTitreForme;
        }
        #endregion

        #region Nested class

        /// <summary>
        /// An organizing body of the link. The public constructor leaves its id null. ServerCreate
        /// sets it, and because the factory takes an int?, it may also set null.
        /// </summary>
        [DataContract]
        public class CollectiviteOrganisatrice
        {
            public CollectiviteOrganisatrice()
            {
            }

            [DataMember]
            public int? IdLiaisonCollectiviteOrganisatrice { get; private set; }

            [DataMember]
            public int? IdCollectivite { get; set; }

            [DataMember]
            public string _FormeNormeeCollectivite { get; set; }

            [DataMember]
            public string _FormeNominaleCollectivite { get; set; }

            [DataMember]
            public Domain.Collectivite.CollectiviteFormeData PropositionCollectiviteForme { get; set; }

            #region ServerCreate
            public static CollectiviteOrganisatrice ServerCreate(int? idLiaisonCollectiviteOrganisatrice)
            {
                return new CollectiviteOrganisatrice(idLiaisonCollectiviteOrganisatrice);
            }

            private CollectiviteOrganisatrice(int? idLiaisonCollectiviteOrganisatrice)
            {
                IdLiaisonCollectiviteOrganisatrice = idLiaisonCollectiviteOrganisatrice;
            }
            #endregion
        }
        #endregion
    }
}
