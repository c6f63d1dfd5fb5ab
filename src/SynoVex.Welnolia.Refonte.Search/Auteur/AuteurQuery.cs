/*
 * Holds author search criteria as a data-contract query derived from QueryBase: mostly sets of
 * identifier codes, plus text, flag, date-string and single-id filters. The parameterless
 * constructor gives each collection an empty instance. The copy constructor behind Clone builds
 * fresh sets from the original's contents. A hook that runs after deserialization fills in
 * collections missing from the payload and translates a legacy flag. ToString renders a short
 * summary of some of the criteria.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Search.Auteur
{
    [DataContract]
    public class AuteurQuery : QueryBase
    {
        /// <summary>
        /// Collections start empty rather than null, so callers can add to them directly, and
        /// ElementForme starts as an empty string.
        /// </summary>
        public AuteurQuery()
        {
            IdCategorie = new HashSet<byte>();
            ElementForme = "";
            IdTypeForme = new HashSet<byte>();
            IdTypeNom = new HashSet<byte>();
            IdFormeNom = new HashSet<byte>();
            IdCodeContribution = new HashSet<short>();
            IdLangueEcriture = new HashSet<short>();
            IdLangueTraduction = new HashSet<short>();
            IdNationalite = new HashSet<int>();
            IdSexe = new HashSet<byte>();
            IdDistinctionObtenue = new HashSet<short>();
            IdPrixLitteraireObtenu = new HashSet<short>();
            IdSource = new HashSet<byte>();
            NiveauLiaisonObvoLioSet = new HashSet<NiveauLiaisonObvoLio>();
            IdGenreCollectivite = new HashSet<byte>();
            IdGenreCongres = new HashSet<byte>();
            IdFournisseur = new HashSet<byte>();
            SourceFormeAutoritéCollection = new HashSet<Source>();
            FournisseurCollection = new HashSet<Fournisseur>();
        }

        /// <summary>
        /// Stores the caller's own collection, not a copy, so later changes made through either
        /// reference are shared. Because IdTypeForme has a private setter, this is the only way to
        /// replace it outside construction and deserialization.
        /// </summary>
        public void ForceIdTypeForme(ICollection<byte> pIdTypeForme)
        {
            IdTypeForme = pIdTypeForme;
        }

        /// <summary>
        /// Copy constructor used by Clone. Value and string criteria are copied as they are, while
        /// each set is rebuilt as a new HashSet, so adding to or removing from a copy's set leaves
        /// the original untouched. It chains to the base copy constructor, not to the parameterless
        /// one, so each property must be assigned here or it stays at its default.
        /// </summary>
        public AuteurQuery(AuteurQuery original) : base(original)
        {
            Activite = original.Activite;
            IdCategorie = new HashSet<byte>(original.IdCategorie);
            ElementForme = original.ElementForme;
            HasEnregistrements = original.HasEnregistrements;
            LimiterPatronyme = original.LimiterPatronyme;
            LimiterNomDirect = original.LimiterNomDirect;
            IdTypeForme = new HashSet<byte>(original.IdTypeForme);
            IdSource = new HashSet<byte>(original.IdSource);
            IdFournisseur = new HashSet<byte>(original.IdFournisseur);
            NiveauLiaisonObvoLioSet = new HashSet<NiveauLiaisonObvoLio>(original.NiveauLiaisonObvoLioSet);
            IdTypeNom = new HashSet<byte>(original.IdTypeNom);
            // A null IdFormeNom on the original gives the copy an empty set instead of making the
            // HashSet constructor throw.
            IdFormeNom = original.IdFormeNom == null ? new HashSet<byte>() : new HashSet<byte>(original.IdFormeNom);
            IdCodeContribution = new HashSet<short>(original.IdCodeContribution);
            IdLangueEcriture = new HashSet<short>(original.IdLangueEcriture);
            IdLangueTraduction = new HashSet<short>(original.IdLangueTraduction);
            IdPrixLitteraireObtenu = new HashSet<short>(original.IdPrixLitteraireObtenu);
            IdDistinctionObtenue = new HashSet<short>(original.IdDistinctionObtenue);
            DateDebutNaissance = original.DateDebutNaissance;
            DateFinMort = original.DateFinMort;
            IdNationalite = new HashSet<int>(original.IdNationalite);
            IdSexe = new HashSet<byte>(original.IdSexe);
            IdNoticeObvoLio = original.IdNoticeObvoLio;
            ISNI = original.ISNI;
            NoCalipse = original.NoCalipse;
            IdPersonne = original.IdPersonne;
            IdCollectivite = original.IdCollectivite;
            IdCongres = original.IdCongres;
            IdAuteur = original.IdAuteur;
            IdGenreCollectivite = new HashSet<byte>(original.IdGenreCollectivite);
            IdGenreCongres = new HashSet<byte>(original.IdGenreCongres);
            AuteursLies = original.AuteursLies;
            Rapproche = original.Rapproche;
            NonRapproche = original.NonRapproche;
            SourceFormeAutoritéCollection = new HashSet<Source>(original.SourceFormeAutoritéCollection);
            // When the original's FournisseurCollection is null, the copy's stays null too,
            // because the parameterless constructor never ran for this instance.
            if (original.FournisseurCollection != null)
                FournisseurCollection = new HashSet<Fournisseur>(original.FournisseurCollection);
        }

        /// <summary>
        /// Data contract deserialization does not run the constructors, so members absent from the
        /// payload come back null. This hook runs after the members are read.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            // A payload carrying the legacy LimiterAuteurs flag as true becomes HasEnregistrements
            // = true. Resetting the flag keeps it from being written out again, because its
            // DataMember omits default values.
            if (LimiterAuteursObsolete)
            {
                HasEnregistrements = true;
                LimiterAuteursObsolete = false;
            }

            // Only these three collections get a fallback to an empty set here; the other sets
            // keep whatever the payload held.
            if (NiveauLiaisonObvoLioSet == null)
                NiveauLiaisonObvoLioSet = new HashSet<NiveauLiaisonObvoLio>();

            if (SourceFormeAutoritéCollection == null)
            {
                SourceFormeAutoritéCollection = new HashSet<Source>();
            }

            if (FournisseurCollection == null)
                FournisseurCollection = new HashSet<Fournisseur>();
        }

        [DataMember] public ActiviteFiche Activite { get; set; }

        /// <summary>
        /// Sets have private setters, so callers fill the instance the constructor provides rather
        /// than replacing it.
        /// </summary>
        [DataMember] public ICollection<byte> IdCategorie { get; private set; }

        [DataMember] public string ElementForme { get; set; }

        /// <summary>
        /// Three states: true and false each add a phrase to ToString, while null adds nothing.
        /// </summary>
        [DataMember] public bool? HasEnregistrements { get; set; }

        [DataMember] public bool LimiterPatronyme { get; set; }

        [DataMember] public bool LimiterNomDirect { get; set; }

        [DataMember] public ICollection<byte> IdTypeForme { get; private set; }

        [DataMember] public ICollection<byte> IdSource { get; private set; }

        [DataMember] public ICollection<byte> IdFournisseur { get; private set; }

        [DataMember] public ICollection<NiveauLiaisonObvoLio> NiveauLiaisonObvoLioSet { get; private set; }

        [DataMember] public ICollection<byte> IdTypeNom { get; private set; }

        [DataMember] public ICollection<byte> IdFormeNom { get; private set; }

        [DataMember] public ICollection<short> IdCodeContribution { get; private set; }

        [DataMember] public ICollection<short> IdLangueEcriture { get; private set; }

        [DataMember] public ICollection<short> IdLangueTraduction { get; private set; }

        [DataMember] public ICollection<short> IdPrixLitteraireObtenu { get; private set; }

        [DataMember] public ICollection<short> IdDistinctionObtenue { get; private set; }

        [DataMember] public string DateDebutNaissance { get; set; }

        [DataMember] public string DateFinMort { get; set; }

        [DataMember] public ICollection<int> IdNationalite { get; private set; }

        [DataMember] public ICollection<byte> IdSexe { get; private set; }

        [DataMember] public string IdNoticeObvoLio { get; set; }

        [DataMember] public string ISNI { get; set; }

        [DataMember] public string NoCalipse { get; set; }

        [DataMember] public int? IdPersonne { get; set; }

        [DataMember] public int? IdCollectivite { get; set; }

        [DataMember] public int? IdCongres { get; set; }

        [DataMember] public int? IdAuteur { get; set; }

        [DataMember] public ICollection<byte> IdGenreCollectivite { get; private set; }

        [DataMember] public ICollection<byte> IdGenreCongres { get; private set; }

        [DataMember] public bool AuteursLies { get; set; }

        [DataMember] public bool Rapproche { get; set; }

        [DataMember] public bool NonRapproche { get; set; }

        /// <summary>
        /// Unlike the other collections, these two have public setters, so they can be replaced or
        /// nulled from outside; OnDeserialized restores empty sets when they arrive null.
        /// </summary>
        [DataMember] public ICollection<Source> SourceFormeAutoritéCollection { get; set; }

        [DataMember] public ICollection<Fournisseur> FournisseurCollection { get; set; }

        /// <summary>
        /// Legacy member read from the payload under the name LimiterAuteurs. It is private and
        /// serves only OnDeserialized.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "LimiterAuteurs")]
        private bool LimiterAuteursObsolete { get; set; }

        /// <summary>
        /// Each criterion is appended through the Append overloads that take a label and a value.
        /// The records flag is appended as plain text only when it has a value.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.Append(", IdCategorie", IdCategorie);
            sb.Append(", ElementForme", ElementForme);
            sb.Append(", IdTypeForme", IdTypeForme);
            sb.Append(", IdNationalite", IdNationalite);
            sb.Append(", IdSexe", IdSexe);
            sb.Append(", IdLangueEcriture", IdLangueEcriture);
            sb.Append(", IdLangueTraduction", IdLangueTraduction);

            if (HasEnregistrements == true)
                sb.Append(", avec enregistrements");
            else if (HasEnregistrements == false)
                sb.Append(", sans enregistrements");

            // Every literal segment begins with ", ", so removing the first two characters drops
            // the leading separator; for example, ", sans enregistrements" becomes "sans
            // enregistrements". The length check skips this when nothing was appended.
            if (sb.Length > 0)
                sb.Remove(0, 2);

            return sb.ToString();
        }

        /// <summary>
        /// Returns an independent copy built by the copy constructor, typed as IQueryBase.
        /// </summary>
        public override IQueryBase Clone()
        {
            return new AuteurQuery(this);
        }
    }
}
