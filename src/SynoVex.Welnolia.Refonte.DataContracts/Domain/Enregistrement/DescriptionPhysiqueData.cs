/*
 * Defines a serializable data contract for a physical description. It holds the shared flags and
 * distributor fields, a list of unit counts, an accessibility list kept as a JSON string, and a
 * Profil. Profil is typed as the abstract PDD, so the concrete subclass it holds carries the
 * details for that kind of item. Each PDD subclass provides Clone, which copies nested objects and
 * lists item by item, and New, which returns a fresh empty instance of the same concrete type.
 * Several subclasses still read members under an old wire name and move them into their current
 * property in an OnDeserialized callback, so older serialized data loads into the new shape.
 * Nested helper types (conditions, accessibility entries, packaging, unit counts) each have a copy
 * constructor that the Clone methods use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    /// <summary>
    /// Instances come from two places: the public constructor gives a new description with default
    /// category and one unit, while ServerCreate gives one carrying an existing identifier with an
    /// empty unit list and no profile.
    /// </summary>
    [DataContract]
    public class DescriptionPhysiqueData
    {
        #region Public properties

        /// <summary>
        /// The setter is private, so only the private constructor reached through ServerCreate, or
        /// the serializer, can give this a value; the public constructor leaves it null.
        /// </summary>
        [DataMember]
        public int? IdDescriptionPhysique { get; private set; }
        [DataMember]
        public short IdCategorie { get; set; }
        [DataMember]
        public bool PackPromotionnel { get; set; }
        [DataMember]
        public bool KitEducatif { get; set; }
        [DataMember]
        public bool CoffretLivres { get; set; }
        [DataMember]
        public bool ProduitMixte { get; set; }
        [DataMember]
        public bool PNB { get; set; }
        [DataMember]
        public bool POD { get; set; }
        [DataMember]
        public string Diffuseur { get; set; }
        [DataMember]
        public string CNUFDiffuseur { get; set; }
        /// <summary>
        /// Each entry pairs a count with a unit code; the public constructor seeds a single entry
        /// of 1 and 1, while ServerCreate starts the list empty.
        /// </summary>
        [DataMember]
        public IList<NombreUnite> Unites { get; set; }
        /// <summary>
        /// Kept as a raw string; this class never parses or checks it, so any JSON content is up to
        /// the code that reads and writes it.
        /// </summary>
        [DataMember]
        public string AccessibilitesJsonList { get; set; }
        /// <summary>
        /// Declared as the abstract PDD, so any code reading the profile has to test or cast for
        /// the concrete subclass to reach its fields; it is null until something assigns it.
        /// </summary>
        [DataMember]
        public PDD Profil { get; set; }

        #endregion

        #region Static methods

        /// <summary>
        /// Wraps the private constructor so callers can set the read-only identifier; unlike the
        /// public constructor, the category is taken as given and no default unit is added.
        /// </summary>
        public static DescriptionPhysiqueData ServerCreate(int? idDescriptionPhysique, short idCategorie)
        {
            return new DescriptionPhysiqueData(
                idDescriptionPhysique,
                idCategorie
                );
        }

        #endregion

        #region Private constructors

        private DescriptionPhysiqueData(int? idDescriptionPhysique, short idCategorie)
        {
            IdDescriptionPhysique = idDescriptionPhysique;
            IdCategorie = idCategorie;
            Unites = new List<NombreUnite>();
        }

        #endregion

        #region Public constructors

        /// <summary>
        /// Defaults for a brand new description: category 1 and one unit entry with Nombre 1 and
        /// Unite 1; IdDescriptionPhysique stays null and Profil stays null.
        /// </summary>
        public DescriptionPhysiqueData()
        {
            IdCategorie = 1;
            Unites = new List<NombreUnite>
            {
                new NombreUnite
                {
                    Nombre = 1,
                    Unite = 1
                }
            };
        }

        #endregion

        #region Contained classes

        [DataContract]
        public class ConditionRequise
        {
            [OnDeserializing]
            private void BeforeDeserialization(StreamingContext context)
            {
            }

            public ConditionRequise()
            {
            }

            /// <summary>
            /// Copies each of the four fields one by one; passing null throws a
            /// NullReferenceException on the first read of o.
            /// </summary>
            public ConditionRequise(ConditionRequise o)
            {
                IdUtilisation = o.IdUtilisation;
                IdLimitation = o.IdLimitation;
                Quantité = o.Quantité;
                IdUnitéLimitation = o.IdUnitéLimitation;
            }

            [DataMember]
            public byte IdUtilisation { get; set; }
            [DataMember]
            public byte IdLimitation { get; set; }
            [DataMember]
            public int? Quantité { get; set; }
            [DataMember]
            public byte IdUnitéLimitation { get; set; }
        }

        [DataContract]
        public class Accessibilite
        {
            [OnDeserializing]
            private void BeforeDeserialization(StreamingContext context)
            {
            }

            public Accessibilite()
            {
            }

            public Accessibilite(Accessibilite o)
            {
                IdGroupe = o.IdGroupe;
                IdLibelle = o.IdLibelle;
                LibelleGroupe = o.LibelleGroupe;
                Libelle = o.Libelle;
                ComplementLibelle = o.ComplementLibelle;
                RangGroupe = o.RangGroupe;
                RangLibelle = o.RangLibelle;
                CodeONIX = o.CodeONIX;
            }

            [DataMember]
            public int IdGroupe { get; set; }
            /// <summary>
            /// Written and read under the wire name "Id" rather than the property name, so
            /// serialized data must use "Id" for this value.
            /// </summary>
            [DataMember(Name = "Id")]
            public int IdLibelle { get; set; }
            [DataMember]
            public string LibelleGroupe { get; set; }
            [DataMember]
            public string CodeONIX { get; set; }
            [DataMember]
            public string Libelle { get; set; }
            [DataMember]
            public string ComplementLibelle { get; set; }
            [DataMember]
            public int RangGroupe { get; set; }
            [DataMember]
            public int RangLibelle { get; set; }
        }

        /// <summary>
        /// Outer packaging for a product, with dimensions in millimetres; several profile types
        /// hold one and copy it through the copy constructor below.
        /// </summary>
        [DataContract]
        public class Packaging
        {
            [DataMember]
            public TitreDetails TitreDePackaging { get; set; }
            [DataMember]
            public byte IdTypePackaging { get; set; }
            [DataMember]
            public int HauteurMm { get; set; }
            [DataMember]
            public int LargeurMm { get; set; }
            [DataMember]
            public int EpaisseurMm { get; set; }

            public Packaging()
            {
            }

            public Packaging(Packaging o)
            {
                // The title is rebuilt through the TitreDetails constructor instead of sharing the
                // reference; a null title stays null.
                TitreDePackaging = o.TitreDePackaging == null ? null : new TitreDetails(o.TitreDePackaging);
                IdTypePackaging = o.IdTypePackaging;
                HauteurMm = o.HauteurMm;
                LargeurMm = o.LargeurMm;
                EpaisseurMm = o.EpaisseurMm;
            }
        }

        [DataContract]
        public class NombreUnite
        {
            public NombreUnite()
            {
            }

            public NombreUnite(NombreUnite o)
            {
                Nombre = o.Nombre;
                Unite = o.Unite;
            }

            [DataMember]
            public int Nombre { get; set; }
            [DataMember]
            public byte Unite { get; set; }
        }

        /// <summary>
        /// A unit count that also carries the per-item data of a pack component, including its own
        /// list of required conditions.
        /// </summary>
        [DataContract]
        public class NombreUnitePack : NombreUnite
        {
            /// <summary>
            /// The data contract serializer does not run constructors, so the list set in the
            /// parameterless constructor is missing when the member is absent from the input; this
            /// callback puts back an empty list so readers need no null check.
            /// </summary>
            [OnDeserialized]
            private void OnDeserializedMethod(StreamingContext context)
            {
                if (ConditionsRequises == null)
                {
                    ConditionsRequises = new List<ConditionRequise>();
                }
            }

            public NombreUnitePack()
            {
                ConditionsRequises = new List<ConditionRequise>();
            }

            /// <summary>
            /// Chains only to the base copy constructor, not to the parameterless one, so when the
            /// source list is null the copy keeps ConditionsRequises null instead of an empty list.
            /// </summary>
            public NombreUnitePack(NombreUnitePack o)
                : base(o)
            {
                EAN = o.EAN;
                AdresseUrl = o.AdresseUrl;
                IdFormatFichier = o.IdFormatFichier;
                PoidsMoDecimal = o.PoidsMoDecimal;
                IdLiseuse = o.IdLiseuse;
                IdProtection = o.IdProtection;
                Description = o.Description;
                NonVenduSeul = o.NonVenduSeul;
                if (o.ConditionsRequises != null)
                {
                    // Each condition is rebuilt with its copy constructor, giving the copy its own
                    // list and items.
                    ConditionsRequises = o.ConditionsRequises.Select(
                        u => new ConditionRequise(u)
                        ).ToList();
                }
            }

            [DataMember]
            public string EAN { get; set; }
            [DataMember]
            public string AdresseUrl { get; set; }
            [DataMember]
            public short IdFormatFichier { get; set; }
            [DataMember]
            public decimal PoidsMoDecimal { get; set; }
            [DataMember]
            public short IdLiseuse { get; set; }
            [DataMember]
            public byte? IdProtection { get; set; }
            [DataMember]
            public string Description { get; set; }
            [DataMember]
            public bool NonVenduSeul { get; set; }
            [DataMember]
            public IList<ConditionRequise> ConditionsRequises { get; set; }
        }

        /// <summary>
        /// Base for every profile shape; Clone must return an independent copy of the same concrete
        /// type, and New an empty instance of that type.
        /// </summary>
        [DataContract]
        public abstract class PDD
        {
            public abstract PDD Clone();
            public abstract PDD New();
        }

        [DataContract]
        public class PDD_PhysiqueLivres : PDD
        {
            /// <summary>
            /// Moves data read under the old "PremiereSection" name into PaginationSegmentee, then
            /// clears the old member so that, with EmitDefaultValue false, it is left out when the
            /// object is written again; the other two old section members are not moved here.
            /// </summary>
            [OnDeserialized]
            private void OnDeserializedMethod(StreamingContext context)
            {
                if (!string.IsNullOrEmpty(PremiereSectionObsolete))
                {
                    PaginationSegmentee = PremiereSectionObsolete;
                    PremiereSectionObsolete = null;
                }
            }

            /// <summary>
            /// Sets starting values for a new book profile from the category; fields the switch
            /// does not touch keep their current values.
            /// </summary>
            public void InitializeDefaults(short idCategorie)
            {
                PaginationEnContinu = true;
                // Both IdLivreEnTissu and IdLivreJeu get IdSansReliure; IdLivreToutCarton also
                // sets IdMateriel to IdToutCarton; any other category, unknown values included,
                // gets IdBroche. IdMateriel is only assigned in the IdLivreToutCarton case.
                switch (idCategorie)
                {
                    case Constants.DescriptionPhysique.Categorie.IdLivreEnTissu:
                    case Constants.DescriptionPhysique.Categorie.IdLivreJeu:
                        IdReliure = Constants.DescriptionPhysique.TypeReliure.IdSansReliure;
                        break;
                    case Constants.DescriptionPhysique.Categorie.IdLivreToutCarton:
                        IdMateriel = Constants.DescriptionPhysique.TypeMaterielCouverture.IdToutCarton;
                        IdReliure = Constants.DescriptionPhysique.TypeReliure.IdSansReliure;
                        break;
                    default:
                        IdReliure = Constants.DescriptionPhysique.TypeReliure.IdBroche;
                        break;
                }
                // These three values apply to every category, after the binding choice above.
                IdTypeCouverture = Constants.DescriptionPhysique.TypeCouverture.Couverture;
                Illustré = true;
                CodeBarre = true;
            }

            [DataMember]
            public int HauteurMm { get; set; }
            [DataMember]
            public int LargeurMm { get; set; }
            [DataMember]
            public int EpaisseurMm { get; set; }
            [DataMember]
            public int Poids { get; set; }
            [DataMember]
            public byte IdFormatCommercial { get; set; }
            [DataMember]
            public bool NonPagine { get; set; }
            [DataMember]
            public bool PaginationEnContinu { get; set; }
            [DataMember]
            public bool PaginationMultiple { get; set; }
            /// <summary>
            /// These members only read older data under their former wire names; EmitDefaultValue
            /// false keeps a null value out of the output, and Clone does not copy them.
            /// </summary>
            [DataMember(Name = "PremierDernierFolio", EmitDefaultValue = false)]
            public string PremierDernierFolioObsolete { get; set; }
            [DataMember(Name = "PremiereSection", EmitDefaultValue = false)]
            public string PremiereSectionObsolete { get; set; }
            [DataMember(Name = "DeuxiemeSection", EmitDefaultValue = false)]
            public string DeuxiemeSectionObsolete { get; set; }
            [DataMember]
            public string PaginationSegmentee { get; set; }
            [DataMember]
            public string NbPages { get; set; }
            [DataMember]
            public byte IdIllustrations { get; set; }
            [DataMember]
            public int? NbIllustrations { get; set; }
            [DataMember]
            public int? NbCartes { get; set; }
            [DataMember]
            public int? NbDessins { get; set; }
            [DataMember]
            public int? NbPhotographies { get; set; }
            [DataMember]
            public int? NbGraphiques { get; set; }
            [DataMember]
            public int? NbPlanches { get; set; }
            [DataMember]
            public int? NbDepliants { get; set; }
            [DataMember]
            public bool CahierPhoto { get; set; }
            [DataMember]
            public string Descriptif { get; set; }
            [DataMember]
            public byte IdPapierBlocIntérieur { get; set; }
            [DataMember]
            public bool SensDeLectureJaponais { get; set; }
            [DataMember]
            public bool GrandsCaracteres { get; set; }
            [DataMember]
            public bool CaractèresBraille { get; set; }
            [DataMember]
            public bool AdaptéDyslexiques { get; set; }
            [DataMember]
            public TitreDetails TitreCouverture { get; set; }
            [DataMember]
            public TitreDetails TitreJaquette { get; set; }
            [DataMember]
            public TitreDetails TitreDos { get; set; }
            [DataMember]
            public byte IdTypeCouverture { get; set; }
            [DataMember]
            public byte IdMateriel { get; set; }
            [DataMember]
            public byte IdAssemblage { get; set; }
            [DataMember]
            public byte IdReliure { get; set; }
            [DataMember]
            public byte IdPelliculage { get; set; }
            [DataMember]
            public bool Illustré { get; set; }
            [DataMember]
            public bool CodeBarre { get; set; }
            [DataMember]
            public string CouleurDeCouverture { get; set; }
            [DataMember]
            public Packaging Packaging { get; set; }
            [DataMember]
            public bool FALC { get; set; }
            [DataMember]
            public bool LivreTactile { get; set; }
            [DataMember]
            public bool Pictogramme { get; set; }

            /// <summary>
            /// Copies every current field; Packaging and the three titles get new objects through
            /// their constructors so the clone shares none of them, while the obsolete members are
            /// left at their defaults.
            /// </summary>
            public override PDD Clone()
            {
                return new PDD_PhysiqueLivres
                {
                    CaractèresBraille = CaractèresBraille,
                    AdaptéDyslexiques = AdaptéDyslexiques,
                    CodeBarre = CodeBarre,
                    CouleurDeCouverture = CouleurDeCouverture,
                    Descriptif = Descriptif,
                    EpaisseurMm = EpaisseurMm,
                    GrandsCaracteres = GrandsCaracteres,
                    HauteurMm = HauteurMm,
                    IdAssemblage = IdAssemblage,
                    IdFormatCommercial = IdFormatCommercial,
                    IdIllustrations = IdIllustrations,
                    IdMateriel = IdMateriel,
                    IdPapierBlocIntérieur = IdPapierBlocIntérieur,
                    IdPelliculage = IdPelliculage,
                    IdReliure = IdReliure,
                    IdTypeCouverture = IdTypeCouverture,
                    Illustré = Illustré,
                    LargeurMm = LargeurMm,
                    NbCartes = NbCartes,
                    NbDepliants = NbDepliants,
                    NbDessins = NbDessins,
                    NbGraphiques = NbGraphiques,
                    NbIllustrations = NbIllustrations,
                    NbPages = NbPages,
                    NbPhotographies = NbPhotographies,
                    NbPlanches = NbPlanches,
                    NonPagine = NonPagine,
                    CahierPhoto = CahierPhoto,
                    Packaging = (Packaging == null) ? null : new Packaging(Packaging),
                    PaginationEnContinu = PaginationEnContinu,
                    PaginationMultiple = PaginationMultiple,
                    Poids = Poids,
                    PaginationSegmentee = PaginationSegmentee,
                    SensDeLectureJaponais = SensDeLectureJaponais,
                    TitreCouverture = TitreCouverture == null ? null : new TitreDetails(TitreCouverture),
                    TitreDos = TitreDos == null ? null : new TitreDetails(TitreDos),
                    TitreJaquette = TitreJaquette == null ? null : new TitreDetails(TitreJaquette),
                    FALC = FALC,
                    LivreTactile = LivreTactile,
                    Pictogramme = Pictogramme,
                };
            }

            public override PDD New()
            {
                return new PDD_PhysiqueLivres();
            }
        }

        /// <summary>
        /// Profile for content on a physical medium; the duration is held as free text, with an old
        /// TimeSpan form read only for conversion.
        /// </summary>
        [DataContract]
        public class PDD_SurSupportPhysique : PDD
        {
            [OnDeserialized]
            private void OnDeserializedMethod(StreamingContext context)
            {
                // A duration read from the old "Duree" member is turned into text, for example 1
                // hour 30 minutes becomes "01:30:00"; a stored zero duration looks the same as an
                // absent one and gives no text.
                if (DureeObsolete != TimeSpan.Zero)
                {
                    DureeTexte = DureeObsolete.ToString();
                    DureeObsolete = TimeSpan.Zero;
                }
            }

            [DataMember]
            public byte IdSupportPhysique { get; set; }
            /// <summary>
            /// Private, so only the serializer and the callback above use it; after conversion it
            /// is reset to zero and, with EmitDefaultValue false, is no longer written.
            /// </summary>
            [DataMember(Name = "Duree", EmitDefaultValue = false)]
            private TimeSpan DureeObsolete { get; set; }
            [DataMember]
            public string DureeTexte { get; set; }
            [DataMember]
            public Packaging Packaging { get; set; }

            /// <summary>
            /// The old duration member is not copied; the clone relies on DureeTexte alone.
            /// </summary>
            public override PDD Clone()
            {
                return new PDD_SurSupportPhysique
                {
                    IdSupportPhysique = IdSupportPhysique,
                    DureeTexte = DureeTexte,
                    Packaging = (Packaging == null) ? null : new Packaging(Packaging)
                };
            }

            /// <summary>
            /// Returns an empty instance with no medium, duration or packaging.
            /// </summary>
            public override PDD New()
            {
                return new PDD_SurSupportPhysique();
            }
        }

        [DataContract]
        public class PDD_Logiciel : PDD
        {
            [DataMember]
            public byte IdSupportPhysique { get; set; }
            [DataMember]
            public short IdPlateformeInformatique { get; set; }
            [DataMember]
            public short IdSystemeExploitation { get; set; }
            [DataMember]
            public byte IdSonCouleur { get; set; }
            [DataMember]
            public byte IdCaracteristique { get; set; }
            [DataMember]
            public Packaging Packaging { get; set; }

            /// <summary>
            /// Copies the five identifiers as values and rebuilds Packaging, so the clone shares no
            /// object with the source.
            /// </summary>
            public override PDD Clone()
            {
                return new PDD_Logiciel
                {
                    IdSupportPhysique = IdSupportPhysique,
                    IdPlateformeInformatique = IdPlateformeInformatique,
                    IdSystemeExploitation = IdSystemeExploitation,
                    IdSonCouleur = IdSonCouleur,
                    IdCaracteristique = IdCaracteristique,
                    Packaging = (Packaging == null) ? null : new Packaging(Packaging)
                };
            }

            public override PDD New()
            {
                return new PDD_Logiciel();
            }
        }

        [DataContract]
        public class PDD_FichierNumerique : PDD
        {
            /// <summary>
            /// An integer size read under the old "PoidsMo" name moves to the decimal property, for
            /// example 12 becomes 12.0; a stored 0 is not moved, and resetting the old member to 0
            /// keeps it out of the output.
            /// </summary>
            [OnDeserialized]
            private void OnDeserializedMethod(StreamingContext context)
            {
                if (PoidsMoObsolete != 0)
                {
                    PoidsMoDecimal = PoidsMoObsolete;
                    PoidsMoObsolete = 0;
                }
            }

            [DataMember]
            public Uri AdresseUrl { get; set; }
            [DataMember]
            public short IdFormatFichier { get; set; }
            [DataMember(Name = "PoidsMo", EmitDefaultValue = false)]
            public int PoidsMoObsolete { get; set; }
            [DataMember]
            public decimal PoidsMoDecimal { get; set; }

            /// <summary>
            /// The Uri is copied by reference rather than rebuilt; the obsolete integer size is not
            /// copied.
            /// </summary>
            public override PDD Clone()
            {
                return new PDD_FichierNumerique
                {
                    AdresseUrl = AdresseUrl,
                    IdFormatFichier = IdFormatFichier,
                    PoidsMoDecimal = PoidsMoDecimal
                };
            }

            public override PDD New()
            {
                return new PDD_FichierNumerique();
            }
        }

        [DataContract]
        public class PDD_OuvrageNumerique : PDD
        {
            /// <summary>
            /// Runs the same "PoidsMo" to PoidsMoDecimal move as the file profile, then puts back
            /// any list the serializer left null, because the constructor that creates them is not
            /// run during deserialization.
            /// </summary>
            [OnDeserialized]
            private void OnDeserializedMethod(StreamingContext context)
            {
                if (PoidsMoObsolete != 0)
                {
                    PoidsMoDecimal = PoidsMoObsolete;
                    PoidsMoObsolete = 0;
                }

                if (ConditionsRequises == null)
                {
                    ConditionsRequises = new List<ConditionRequise>();
                }
                if (Accessibilites == null)
                {
                    Accessibilites = new List<Accessibilite>();
                }
            }

            [DataMember]
            public string AdresseUrl { get; set; }
            [DataMember]
            public short IdFormatFichier { get; set; }
            [DataMember(Name = "PoidsMo", EmitDefaultValue = false)]
            public int PoidsMoObsolete { get; set; }
            [DataMember]
            public decimal PoidsMoDecimal { get; set; }
            [DataMember]
            public string Plateforme { get; set; }
            [DataMember]
            public string ModeAcces { get; set; }
            [DataMember]
            public byte IdCaracteristique { get; set; }
            [DataMember]
            public string Pagination { get; set; }
            [DataMember]
            public string Duree { get; set; }
            [DataMember]
            public string Description { get; set; }
            [DataMember]
            public byte? IdProtection { get; set; }
            [DataMember]
            public short IdLiseuse { get; set; }
            [DataMember]
            public IList<ConditionRequise> ConditionsRequises { get; set; }
            [DataMember]
            public IList<Accessibilite> Accessibilites { get; set; }
            [DataMember]
            public bool IsAccessible { get; set; }

            public override PDD Clone()
            {
                // Scalars are copied by value and the lists are rebuilt item by item below, so
                // editing the clone's conditions or accessibility entries never changes the
                // source. New gives the clone the source's runtime type, online or not.
                PDD_OuvrageNumerique result = (PDD_OuvrageNumerique)New();
                result.AdresseUrl = AdresseUrl;
                result.IdFormatFichier = IdFormatFichier;
                result.PoidsMoDecimal = PoidsMoDecimal;
                result.Plateforme = Plateforme;
                result.ModeAcces = ModeAcces;
                result.IdCaracteristique = IdCaracteristique;
                result.Pagination = Pagination;
                result.Duree = Duree;
                result.Description = Description;
                result.IdProtection = IdProtection;
                result.IdLiseuse = IdLiseuse;
                result.IsAccessible = IsAccessible;
                // result already holds the empty lists built by its constructor, so a null source
                // list ends up as an empty list in the clone, not null.
                if (ConditionsRequises != null)
                {
                    result.ConditionsRequises = ConditionsRequises.Select(
                        u => new ConditionRequise(u)
                        ).ToList();
                }
                if (Accessibilites != null)
                {
                    result.Accessibilites = Accessibilites.Select(
                        u => new Accessibilite(u)
                        ).ToList();
                }
                return result;
            }

            public override PDD New()
            {
                return new PDD_OuvrageNumerique();
            }

            /// <summary>
            /// Both lists start empty so callers can add to them straight away.
            /// </summary>
            public PDD_OuvrageNumerique()
            {
                ConditionsRequises = new List<ConditionRequise>();
                Accessibilites = new List<Accessibilite>();
            }

            /// <summary>
            /// Converts a file profile into this type: the Uri becomes its string form, or null,
            /// and only the format and size are taken over; every other field keeps its default,
            /// with both lists empty. Passing null throws on the first read of pdd.
            /// </summary>
            public PDD_OuvrageNumerique(PDD_FichierNumerique pdd)
            {
                AdresseUrl = pdd.AdresseUrl == null ? null : pdd.AdresseUrl.ToString();
                IdFormatFichier = pdd.IdFormatFichier;
                PoidsMoDecimal = pdd.PoidsMoDecimal;
                ConditionsRequises = new List<ConditionRequise>();
                Accessibilites = new List<Accessibilite>();
            }
        }

        /// <summary>
        /// Differs from its base only in New; since the base Clone builds its result through New,
        /// cloning this type gives the same type with all fields copied.
        /// </summary>
        [DataContract]
        public class PDD_OuvrageNumeriqueEnLigne : PDD_OuvrageNumerique
        {
            public override PDD New()
            {
                return new PDD_OuvrageNumeriqueEnLigne();
            }
        }

        [DataContract]
        public class PDD_CartographiePur : PDD
        {
            [DataMember]
            public string DimensionOuverte { get; set; }
            [DataMember]
            public string DimensionFermee { get; set; }
            [DataMember]
            public int NbPlis { get; set; }
            [DataMember]
            public string Echelle { get; set; }

            /// <summary>
            /// All four fields are plain values or strings, so copying them one by one gives an
            /// independent clone.
            /// </summary>
            public override PDD Clone()
            {
                return new PDD_CartographiePur
                {
                    DimensionOuverte = DimensionOuverte,
                    DimensionFermee = DimensionFermee,
                    NbPlis = NbPlis,
                    Echelle = Echelle
                };
            }

            public override PDD New()
            {
                return new PDD_CartographiePur();
            }
        }

        [DataContract]
        public class PDD_PlanchesPapeterie : PDD
        {
            [DataMember]
            public int NbUnites { get; set; }
            [DataMember]
            public int HauteurMm { get; set; }
            [DataMember]
            public int LargeurMm { get; set; }
            [DataMember]
            public int EpaisseurMm { get; set; }
            [DataMember]
            public Packaging Packaging { get; set; }

            /// <summary>
            /// Copies the count and dimensions and rebuilds Packaging, so the clone shares no
            /// object with the source.
            /// </summary>
            public override PDD Clone()
            {
                return new PDD_PlanchesPapeterie
                {
                    NbUnites = NbUnites,
                    HauteurMm = HauteurMm,
                    LargeurMm = LargeurMm,
                    EpaisseurMm = EpaisseurMm,
                    Packaging = (Packaging == null) ? null : new Packaging(Packaging)
                };
            }

            public override PDD New()
            {
                return new PDD_PlanchesPapeterie();
            }
        }

        [DataContract]
        public class PDD_JeuxNonElectroniques : PDD
        {
            [DataMember]
            public string Description { get; set; }

            public override PDD Clone()
            {
                // The one field is a string, so the clone shares nothing that can be changed.
                return new PDD_JeuxNonElectroniques
                {
                    Description = Description
                };
            }

            public override PDD New()
            {
                return new PDD_JeuxNonElectroniques();
            }
        }

        /// <summary>
        /// Profile for a bookseller's pack: a total count, a promotion duration kept as text,
        /// optional packaging and a list of sub-lots.
        /// </summary>
        [DataContract]
        public class PDD_PackLibraire : PDD
        {
            [DataContract]
            public class Lot
            {
                [DataMember]
                public string Libelle { get; set; }
                [DataMember]
                public int NbExemplaires { get; set; }

                public Lot()
                {
                }

                /// <summary>
                /// Copies both fields; other must not be null.
                /// </summary>
                public Lot(Lot other)
                {
                    Libelle = other.Libelle;
                    NbExemplaires = other.NbExemplaires;
                }
            }

            [DataMember]
            public IList<Lot> SousLot { get; set; }
            [DataMember]
            public int NbExemplaires { get; set; }
            [DataMember]
            public string DureePromotion { get; set; }
            [DataMember]
            public Packaging Packaging { get; set; }

            public override PDD Clone()
            {
                // Starts from a fresh instance, whose SousLot is null; it only gets a list when
                // the source has one.
                PDD_PackLibraire result = new PDD_PackLibraire();
                if (SousLot != null)
                {
                    // The new list is sized to the source count and filled with copied Lot
                    // objects, so changing a sub-lot in the clone leaves the source unchanged.
                    result.SousLot = new List<Lot>(SousLot.Count);
                    foreach (Lot lot in SousLot)
                    {
                        result.SousLot.Add(new Lot(lot));
                    }
                }
                result.NbExemplaires = NbExemplaires;
                result.DureePromotion = DureePromotion;
                // Rebuilt through the Packaging copy constructor; a null packaging stays null.
                result.Packaging = (Packaging == null) ? null : new Packaging(Packaging);
                return result;
            }

            public override PDD New()
            {
                return new PDD_PackLibraire();
            }
        }
        #endregion
    }
}
