/*
 * Holds the criteria for a Matiere search as a data contract: text fields such as NoCalipse,
 * Forme, ISNI and IdNoticeObvoLio, nullable three-state flags, and eleven id or value sets. The
 * parameterless constructor creates every set empty. The copy constructor behind Clone rebuilds
 * each set as a new HashSet. OnDeserialized restores two sets that may arrive null from the
 * serializer.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.Search.Matiere
{
    [DataContract]
    public class MatiereQuery : QueryBase
    {
        #region Constructeurs

        public MatiereQuery()
        {
            this.IdTypeFormeCollection = new HashSet<byte>();
            this.SourceCollection = new HashSet<Source>();
            this.NiveauLiaisonObvoLioSet = new HashSet<NiveauLiaisonObvoLio>();
            this.IdCategorie = new HashSet<byte>();
            this.IdTypeEmploi = new HashSet<byte>();
            this.IdTypeSubGeo = new HashSet<byte>();
            this.IdsMatiere = new HashSet<int>();
            this.IdGenreForme = new HashSet<byte>();
            this.IdFournisseur = new HashSet<byte>();
            this.SourceFormeAutoritéCollection = new HashSet<Source>();
            this.FournisseurCollection = new HashSet<Fournisseur>();
        }

        public MatiereQuery(MatiereQuery original)
            : base(original)
        {
            this.NoCalipse = original.NoCalipse;
            this.Forme = original.Forme;
            // The unguarded sets go straight to the HashSet constructor, which throws
            // ArgumentNullException on null, so each of them must be non-null on the original, as
            // it is after the parameterless constructor.
            this.IdTypeFormeCollection = new HashSet<byte>(original.IdTypeFormeCollection);
            // SourceCollection and FournisseurCollection are the only sets copied under a null
            // check; when the original's is null, the copy's stays null too, since nothing else
            // assigns it here.
            if(original.SourceCollection != null)
            {
                this.SourceCollection = new HashSet<Source>(original.SourceCollection);
            }
            this.NiveauLiaisonObvoLioSet = new HashSet<NiveauLiaisonObvoLio>(original.NiveauLiaisonObvoLioSet);
            // Strings and nullable flags are copied by value; only the sets need rebuilding to
            // keep the clone independent.
            this.IsRapproché = original.IsRapproché;
            this.IsComposite = original.IsComposite;
            this.HasEnregistrements = original.HasEnregistrements;
            this.IdNoticeObvoLio = original.IdNoticeObvoLio;
            this.ISNI = original.ISNI;
            this.IsUniquementMatière = original.IsUniquementMatière;
            this.IdCategorie = new HashSet<byte>(original.IdCategorie);
            this.IdTypeEmploi = new HashSet<byte>(original.IdTypeEmploi);
            this.IdTypeSubGeo = new HashSet<byte>(original.IdTypeSubGeo);
            this.IdsMatiere = new HashSet<int>(original.IdsMatiere);
            this.IdGenreForme = new HashSet<byte>(original.IdGenreForme);
            this.IdFournisseur = new HashSet<byte>(original.IdFournisseur);
            this.SourceFormeAutoritéCollection = new HashSet<Source>(original.SourceFormeAutoritéCollection);
            if(original.FournisseurCollection != null)
            {
                this.FournisseurCollection = new HashSet<Fournisseur>(original.FournisseurCollection);
            }
        }

        #endregion

        #region Query members

        [DataMember]
        public string NoCalipse { get; set; }

        [DataMember]
        public string Forme { get; set; }

        [DataMember]
        public ICollection<byte> IdTypeFormeCollection { get; private set; }

        [DataMember]
        public ICollection<Source> SourceCollection { get; private set; }

        [DataMember]
        public ICollection<NiveauLiaisonObvoLio> NiveauLiaisonObvoLioSet { get; private set; }

        [DataMember]
        public bool? IsRapproché { get; set; }

        [DataMember]
        public bool? IsComposite { get; set; }

        /// <summary>
        /// Null si peut importe, True si recherche dans les matières qui entrent en jeu dans un enregistrement (événement ou oeuvre), False si uniquement dans les matières sans enregistrement
        /// </summary>
        [DataMember]
        public bool? HasEnregistrements { get; set; }

        [DataMember]
        public string IdNoticeObvoLio { get; set; }

        [DataMember]
        public string ISNI { get; set; }

        [DataMember]
        public bool? IsUniquementMatière { get; set; }

        /// <summary>
        /// The copy constructor copies IdFournisseur into a new set. A clone never gets null here.
        /// </summary>
        [DataMember]
        public ICollection<byte> IdFournisseur { get; private set; }

        [DataMember]
        public ICollection<byte> IdCategorie { get; private set; }

        [DataMember]
        public ICollection<byte> IdTypeEmploi { get; private set; }

        [DataMember]
        public ICollection<byte> IdTypeSubGeo { get; private set; } 

        [DataMember]
        public ICollection<int> IdsMatiere { get; private set; }

        /// <summary>
        /// Unlike the neighbouring sets, SourceFormeAutoritéCollection and FournisseurCollection
        /// have public setters, so a caller may replace them, null included.
        /// </summary>
        [DataMember]
        public ICollection<Source> SourceFormeAutoritéCollection { get; set; }

        [DataMember]
        public ICollection<byte> IdGenreForme { get; private set; }

        /// <summary>
        /// Runs after the object is deserialized. The data contract serializer does not run
        /// constructors, so a member absent from the payload stays null. Only
        /// SourceFormeAutoritéCollection and FournisseurCollection get an empty set back here, so
        /// code can add to those two without a null check.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            if(this.SourceFormeAutoritéCollection == null)
            {
                this.SourceFormeAutoritéCollection = new HashSet<Source>();
            }
            if(this.FournisseurCollection == null)
            {
                this.FournisseurCollection = new HashSet<Fournisseur>();
            }
        }

        [DataMember]
        public ICollection<Fournisseur> FournisseurCollection { get; set; }

        #endregion


        public override IQueryBase Clone()
        {
            return new MatiereQuery(this);
        }
    }
}
