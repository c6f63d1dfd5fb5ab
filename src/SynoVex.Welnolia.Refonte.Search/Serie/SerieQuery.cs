using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.Search.Serie
{
    /// <summary>
    /// Critères de recherche.
    /// </summary>
    [DataContract]
    public class SerieQuery : QueryBase
    {
        #region Constructors
        /// <summary>
        /// Création d'une nouvelle instance.
        /// </summary>
        public SerieQuery()
        {
            // Every set and picker starts empty and every string starts empty, so an unconstrained
            // query never holds nulls.
            IdSource = new HashSet<byte>();
            NiveauLiaisonObvoLioSet = new HashSet<NiveauLiaisonObvoLio>();
            Titre = "";
            // Null means records are neither required nor excluded.
            HasEnregistrements = null;
            FindInTitre = false;
            // FindInIssn and FindInIssnCle are not set here and keep false as their default.
            FindInTitreCle = false;
            FindInVariantes = false;
            Marque = new PickerParameter<int>();
            Dewey = new PickerParameter<LienDewey>();
            Genre = new PickerParameter<int>();
            Public = new PickerParameter<int>();
            Theme = new PickerParameter<int>();
            Auteur = new PickerParameter<int>();
            IdCategorie = new HashSet<byte>();
            IdPeriodicite = new HashSet<short>();
            IdLangue = new HashSet<short>();
            IdTypeNumerotation = new HashSet<byte>();
            DateDebut = "";
            DateFin = "";
            IdNoticeObvoLio = "";
            // Null places no constraint on a single series.
            IdSerie = null;
            ISSN = "";
            // Both linkage flags start false.
            Rapproche = false;
            NonRapproche = false;
            IdFamillePhysique = new HashSet<byte>();
            IdCategoriePhysique = new HashSet<short>();
            SourceTitreAutoritéCollection = new HashSet<Source>();
            SourceTitreCléCollection = new HashSet<Source>();
            VentilationIdMarque = new HashSet<int>();
        }

        /// <summary>
        /// Création d'une copie d'une instance.
        /// </summary>
        public SerieQuery(SerieQuery original)
            : base(original)
        {
            // Every set is rebuilt and every picker is copied through its copy constructor, so the
            // clone shares no mutable state with the original. Any field added later must be
            // copied here too.
            IdSource = new HashSet<byte>(original.IdSource);
            NiveauLiaisonObvoLioSet = new HashSet<NiveauLiaisonObvoLio>(original.NiveauLiaisonObvoLioSet);
            Titre = original.Titre;
            HasEnregistrements = original.HasEnregistrements;
            FindInTitre = original.FindInTitre;
            // This flag is copied although the default constructor does not set it.
            FindInIssn = original.FindInIssn;
            FindInTitreCle = original.FindInTitreCle;
            FindInIssnCle = original.FindInIssnCle;
            FindInVariantes = original.FindInVariantes;
            Marque = new PickerParameter<int>(original.Marque);
            Dewey = new PickerParameter<LienDewey>(original.Dewey);
            Genre = new PickerParameter<int>(original.Genre);
            Public = new PickerParameter<int>(original.Public);
            Theme = new PickerParameter<int>(original.Theme);
            Auteur = new PickerParameter<int>(original.Auteur);
            IdCategorie = new HashSet<byte>(original.IdCategorie);
            IdPeriodicite = new HashSet<short>(original.IdPeriodicite);
            IdLangue = new HashSet<short>(original.IdLangue);
            IdTypeNumerotation = new HashSet<byte>(original.IdTypeNumerotation);
            DateDebut = original.DateDebut;
            DateFin = original.DateFin;
            IdNoticeObvoLio = original.IdNoticeObvoLio;
            IdSerie = original.IdSerie;
            ISSN = original.ISSN;
            Rapproche = original.Rapproche;
            NonRapproche = original.NonRapproche;
            IdFamillePhysique = new HashSet<byte>(original.IdFamillePhysique);
            IdCategoriePhysique = new HashSet<short>(original.IdCategoriePhysique);
            SourceTitreAutoritéCollection = new HashSet<Source>(original.SourceTitreAutoritéCollection);
            SourceTitreCléCollection = new HashSet<Source>(original.SourceTitreCléCollection);
            VentilationIdMarque = new HashSet<int>(original.VentilationIdMarque);
        }
        #endregion

        /// <summary>
        /// Runs after deserialization to restore the invariant that the two source collections are
        /// never null.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            // Avant .NET 4.5 les propriétés de type Collection n'étaient pas désérialisées. Il faut donc
            // faire ce test pour construire l'objet correctement dans ce cas.
            if (SourceTitreAutoritéCollection == null)
            {
                // Only these two collections are repaired here. Any other collection missing from
                // the payload stays null.
                SourceTitreAutoritéCollection = new HashSet<Source>();
            }
            if (SourceTitreCléCollection == null)
            {
                SourceTitreCléCollection = new HashSet<Source>();
            }
        }

        #region Properties
        /// <summary>
        /// Les sources disponibles ("SNE", "Welnolia")
        /// </summary>
        [DataMember]

        public ICollection<byte> IdSource { get; private set; }

        /// <summary>
        /// Les niveau de rapprochement disponibles
        /// </summary>
        [DataMember]

        public ICollection<NiveauLiaisonObvoLio> NiveauLiaisonObvoLioSet { get; private set; }

        /// <summary>
        /// Titre de la série.
        /// </summary>
        [DataMember]
        public string Titre { get; set; }

        /// <summary>
        /// Critère de présence d'enregistrements.
        /// </summary>
        [DataMember]
        public bool? HasEnregistrements { get; set; }

        /// <summary>
        /// Recherche dans Titre.
        /// </summary>
        [DataMember]
        public bool FindInTitre { get; set; }

        /// <summary>
        /// Recherche dans ISSN.
        /// </summary>
        [DataMember]
        public bool FindInIssn { get; set; }

        /// <summary>
        /// Recherche dans Titre Clé.
        /// </summary>
        [DataMember]
        public bool FindInTitreCle { get; set; }

        /// <summary>
        /// Recherche dans Issn Clé.
        /// </summary>
        [DataMember]
        public bool FindInIssnCle { get; set; }

        /// <summary>
        /// Recherche dans les variantes.
        /// </summary>
        [DataMember]
        public bool FindInVariantes { get; set; }

        /// <summary>
        /// Les marques associées.
        /// </summary>
        [DataMember]
        public PickerParameter<int> Marque { get; private set; }

        /// <summary>
        /// Second et troisième indice de Dewey (les deuxième et troisième nombres).
        /// </summary>
        [DataMember]
        public PickerParameter<LienDewey> Dewey { get; private set; }

        /// <summary>
        /// Genre de la série.
        /// </summary>
        [DataMember]
        public PickerParameter<int> Genre { get; private set; }

        /// <summary>
        /// Public de la série.
        /// </summary>
        [DataMember]
        public PickerParameter<int> Public { get; private set; }

        /// <summary>
        /// Le theme de la série.
        /// </summary>
        [DataMember]
        public PickerParameter<int> Theme { get; private set; }

        /// <summary>
        /// Les collectivités de la série.
        /// </summary>
        [DataMember]
        public PickerParameter<int> Auteur { get; set; }

        /// <summary>
        /// Catégories
        /// </summary>
        [DataMember]
        public ICollection<byte> IdCategorie { get; private set; }

        /// <summary>
        /// Périodicité
        /// </summary>
        [DataMember]
        public ICollection<short> IdPeriodicite { get; private set; }

        /// <summary>
        /// Langue
        /// </summary>
        [DataMember]
        public ICollection<short> IdLangue { get; private set; }

        /// <summary>
        /// Numérotation
        /// </summary>
        [DataMember]
        public ICollection<byte> IdTypeNumerotation { get; private set; }

        /// <summary>
        /// Date de début.
        /// </summary>
        [DataMember]
        public string DateDebut { get; set; }

        /// <summary>
        /// Date de fin.
        /// </summary>
        [DataMember]
        public string DateFin { get; set; }

        /// <summary>
        /// Numéro de notice ObvoLio
        /// </summary>
        [DataMember]
        public string IdNoticeObvoLio { get; set; }

        /// <summary>
        /// Identifiant d'une série
        /// </summary>
        [DataMember]
        public int? IdSerie { get; set; }

        /// <summary>
        /// Numéro d'ISSN.
        /// </summary>
        [DataMember]
        public string ISSN { get; set; }

        /// <summary>
        /// Attribut de rapprochement obligatoire dans un enregistrement lié à la série.
        /// </summary>
        [DataMember]
        public bool Rapproche { get; set; }

        /// <summary>
        /// NonRapproche is a flag kept separate from Rapproche. Both start false and are copied as
        /// they are.
        /// </summary>
        [DataMember]
        public bool NonRapproche { get; set; }

        /// <summary>
        /// Famille de support physique des enregistrements
        /// </summary>
        [DataMember]
        public ICollection<byte> IdFamillePhysique { get; private set; }

        /// <summary>
        /// Catégorie de support physique des enregistrements
        /// </summary>
        [DataMember]
        public ICollection<short> IdCategoriePhysique { get; private set; }

        /// <summary>
        /// Sources à afficher pour la nomenclature de titre d'autorité
        /// </summary>
        [DataMember]
        public ICollection<Source> SourceTitreAutoritéCollection { get; set; }

        /// <summary>
        /// Sources à afficher pour la nomenclature de titre clé
        /// </summary>
        [DataMember]
        public ICollection<Source> SourceTitreCléCollection { get; set; }

        /// <summary>
        /// Ventilation des éditeurs
        /// </summary>
        [DataMember]
        public ICollection<int> VentilationIdMarque { get; private set; }
        #endregion

        /// <summary>
        /// Returns a deep copy, base Gestion included.
        /// </summary>
        public override IQueryBase Clone()
        {
            return new SerieQuery(this);
        }
    }
}
