/*
 * Defines a serializable search query over records. A query holds a list of QueryParameters filter
 * blocks, sets of record ids to include or exclude, and a group of breakdown collections, all of
 * which the copy constructor and Clone deep-copy so a clone can be edited without touching its
 * source. The nested QueryParameters class carries the filters and has preset methods that fill it
 * in for fixed searches. Those presets write a product code into NoProduit, add availability
 * blocks, category and supplier filters. Both classes have OnDeserialized hooks that upgrade
 * queries stored in older shapes, filling in missing collections and moving obsolete members into
 * their newer replacements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

using SynoVex.Welnolia.Refonte.Constants.Extensions;
using System.Collections;
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using DisponibiliteEnum = SynoVex.Welnolia.Refonte.Constants.Enregistrement.Disponibilite;

namespace SynoVex.Welnolia.Refonte.Search.Enregistrement
{
    /// <summary>
    /// Serialized by the DataContract serializer, which does not run constructors, so members
    /// absent from stored data stay null unless OnDeserialized fills them in.
    /// </summary>
    [DataContract]
    public class EnregistrementQuery : IQueryBase
    {
        /// <summary>
        /// Passed as the number by the date-based Initialize presets, so through ProduitFormat they
        /// write "AP-1" or "LDS-1" into NoProduit.
        /// </summary>
        public const int NuméroLH_NotYet = -1;

        /// <summary>
        /// Builds a query with exactly one fresh, empty QueryParameters block.
        /// </summary>
        public static EnregistrementQuery CreateSingle()
        {
            return CreateSingle(new QueryParameters());
        }
        /// <summary>
        /// The given parameters object is stored as it is, not copied, so the caller and the query
        /// share it. Because Parameters is set to a one-element array, calling Add or Remove on it
        /// throws NotSupportedException; a copy made with the copy constructor or Clone gets a
        /// growable List instead.
        /// </summary>
        public static EnregistrementQuery CreateSingle(QueryParameters parameters)
        {
            EnregistrementQuery query = new EnregistrementQuery();

            query.Parameters     = new QueryParameters[] { parameters };

            return query;
        }

        /// <summary>
        /// Deep copy used by Clone. It does not chain to the parameterless constructor, so every
        /// collection here is built from the source; without the final CopyVentilation call all the
        /// ventilation collections would stay null.
        /// </summary>
        public EnregistrementQuery(EnregistrementQuery query)
        {
            // A null Parameters on the source stays null on the copy; otherwise each block is
            // copied through the QueryParameters copy constructor, so editing a copied block never
            // changes the source.
            if (query.Parameters != null)
            {
                this.Parameters = new List<QueryParameters>(query.Parameters.Count); // type réel à préciser parce que le DataConracher serializer veut écrire dans un type abstrait

                foreach (QueryParameters parameters in query.Parameters)
                    this.Parameters.Add(new QueryParameters(parameters));
            }
            // Copied even when Parameters is null, so the flag survives a round trip through a
            // query that has no blocks.
            this.AndAllParameters = query.AndAllParameters;

            // The HashSet constructor throws ArgumentNullException if the source set is null, so
            // the source must have both id sets.
            this.IdsEnregistrementToInclude = new HashSet<int>(query.IdsEnregistrementToInclude);
            this.IdsEnregistrementToExclude = new HashSet<int>(query.IdsEnregistrementToExclude);

            CopyVentilation(query);
        }
        /// <summary>
        /// Starts with both id sets and all twenty-six ventilation sets empty but present, which
        /// ClearVentilation and CopyVentilation rely on.
        /// </summary>
        public EnregistrementQuery()
        {
            this.IdsEnregistrementToInclude = new HashSet<int>();
            this.IdsEnregistrementToExclude = new HashSet<int>();

            this.VentilationIdOeuvre = new HashSet<int>();
            this.VentilationIdNiveauCompletude = new HashSet<byte>();
            this.VentilationIdAuteur = new HashSet<int>();
            this.VentilationIdMarque = new HashSet<int>();
            this.VentilationIdMarqueRang1 = new HashSet<int>();
            this.VentilationIdSerie = new HashSet<int>();
            this.VentilationIdTypeCA = new HashSet<Int16>();
            this.VentilationIdGenre = new HashSet<int>();
            this.VentilationIdLexique = new HashSet<int>();
            this.VentilationIdPublic = new HashSet<int>();
            this.VentilationIdTheme = new HashSet<int>();
            this.VentilationIdMatiere = new HashSet<int>();
            this.VentilationIdDisponibilite = new HashSet<EnregistrementVentilator.Disponibilite>();
            this.VentilationIdEtat = new HashSet<Refonte.Constants.Global.Etat>();
            this.VentilationIdDewey = new HashSet<int>();
            this.VentilationIdDeweyLH = new HashSet<Int16>();
            this.VentilationIdClilFel = new HashSet<int>();
            this.VentilationIdClilCalculé = new HashSet<int>();
            this.VentilationIdThema = new HashSet<int>();
            this.VentilationIdQualificatif = new HashSet<int>();
            this.VentilationIdDistributeurPays = new HashSet<EnregistrementVentilator.DistributeurPays>();
            this.VentilationRaisonInaccessibilité = new HashSet<Refonte.Constants.Enregistrement.RaisonInaccessibilité>();
            this.VentilationLienDewey = new HashSet<LienDewey>();
            this.VentilationPNB = new HashSet<bool>();
            this.VentilationPOD = new HashSet<bool>();
            this.VentilationSuiviPar = new HashSet<int>();
        }


        /// <summary>
        /// Only Thema and Qualificatif get a default here; every other ventilation collection must
        /// be present in the stored data, or ClearVentilation and CopyVentilation will throw on a
        /// NullReferenceException or ArgumentNullException.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext sc)
        {
            // pour le cloud : anciens requêtes sans cette propriété
            if (VentilationIdThema == null)
                VentilationIdThema = new HashSet<int>();
            if (VentilationIdQualificatif == null)
                VentilationIdQualificatif = new HashSet<int>();
        }

        /// <summary>
        /// Empties each of the twenty-six collections in place, keeping the same objects, so any
        /// reference a caller already holds sees them empty too.
        /// </summary>
        public void ClearVentilation()
        {
            VentilationIdOeuvre.Clear();
            VentilationIdNiveauCompletude.Clear();
            VentilationIdAuteur.Clear();
            VentilationIdMarque.Clear();
            VentilationIdMarqueRang1.Clear();
            VentilationIdSerie.Clear();
            VentilationIdTypeCA.Clear();
            VentilationIdGenre.Clear();
            VentilationIdLexique.Clear();
            VentilationIdPublic.Clear();
            VentilationIdTheme.Clear();
            VentilationIdMatiere.Clear();
            VentilationIdDisponibilite.Clear();
            VentilationIdEtat.Clear();
            VentilationIdDewey.Clear();
            VentilationIdDeweyLH.Clear();
            VentilationIdClilFel.Clear();
            VentilationIdClilCalculé.Clear();
            VentilationIdThema.Clear();
            VentilationIdQualificatif.Clear();
            VentilationIdDistributeurPays.Clear();
            VentilationRaisonInaccessibilité.Clear();
            VentilationLienDewey.Clear();
            VentilationPNB.Clear();
            VentilationPOD.Clear();
            VentilationSuiviPar.Clear();
        }

        /// <summary>
        /// Unlike ClearVentilation, this replaces every collection with a new HashSet built from
        /// the source. References taken earlier keep their old contents, and later edits on either
        /// query do not reach the other's sets.
        /// </summary>
        public void CopyVentilation(EnregistrementQuery query)
        {
            VentilationIdOeuvre = new HashSet<int>(query.VentilationIdOeuvre);
            VentilationIdNiveauCompletude = new HashSet<byte>(query.VentilationIdNiveauCompletude);
            VentilationIdAuteur = new HashSet<int>(query.VentilationIdAuteur);
            VentilationIdMarque = new HashSet<int>(query.VentilationIdMarque);
            VentilationIdMarqueRang1 = new HashSet<int>(query.VentilationIdMarqueRang1);
            VentilationIdSerie = new HashSet<int>(query.VentilationIdSerie);
            VentilationIdTypeCA = new HashSet<Int16>(query.VentilationIdTypeCA);
            VentilationIdGenre = new HashSet<int>(query.VentilationIdGenre);
            VentilationIdLexique = new HashSet<int>(query.VentilationIdLexique);
            VentilationIdPublic = new HashSet<int>(query.VentilationIdPublic);
            VentilationIdTheme = new HashSet<int>(query.VentilationIdTheme);
            VentilationIdMatiere = new HashSet<int>(query.VentilationIdMatiere);
            VentilationIdDisponibilite = new HashSet<EnregistrementVentilator.Disponibilite>(query.VentilationIdDisponibilite);
            VentilationIdEtat = new HashSet<Refonte.Constants.Global.Etat>(query.VentilationIdEtat);
            VentilationIdDewey = new HashSet<int>(query.VentilationIdDewey);
            VentilationIdDeweyLH = new HashSet<Int16>(query.VentilationIdDeweyLH);
            VentilationIdClilFel = new HashSet<int>(query.VentilationIdClilFel);
            VentilationIdClilCalculé = new HashSet<int>(query.VentilationIdClilCalculé);
            VentilationIdThema = new HashSet<int>(query.VentilationIdThema);
            VentilationIdQualificatif = new HashSet<int>(query.VentilationIdQualificatif);
            VentilationIdDistributeurPays = new HashSet<EnregistrementVentilator.DistributeurPays>(query.VentilationIdDistributeurPays);
            VentilationRaisonInaccessibilité = new HashSet<Refonte.Constants.Enregistrement.RaisonInaccessibilité>(query.VentilationRaisonInaccessibilité);
            VentilationLienDewey = new HashSet<LienDewey>(query.VentilationLienDewey);
            VentilationPNB = new HashSet<bool>(query.VentilationPNB);
            VentilationPOD = new HashSet<bool>(query.VentilationPOD);
            VentilationSuiviPar = new HashSet<int>(query.VentilationSuiviPar);
        }

        /// <summary>
        /// Has a public setter and may be null; the copy constructor keeps a null as null.
        /// CreateSingle fills it with an array, the copy constructor with a List.
        /// </summary>
        [DataMember]
        public IList<QueryParameters> Parameters { get; set; }
        /// <summary>
        /// Copied as is by the copy constructor; nothing in these classes reads it.
        /// </summary>
        [DataMember]
        public bool                   AndAllParameters { get; set; }

        /// <summary>
        /// Private setter: only the constructors replace this set, so callers change the ids by
        /// editing its contents.
        /// </summary>
        [DataMember]
        public ISet<int> IdsEnregistrementToInclude { get; private set; }
        [DataMember]
        public ISet<int> IdsEnregistrementToExclude { get; private set; }

        /// <summary>
        /// All ventilation collections are typed as ICollection for the serializer but created as
        /// HashSet, so adding a value twice keeps one copy. Their setters are private, and only the
        /// constructors, OnDeserialized and CopyVentilation replace them.
        /// </summary>
        [DataMember]
        public ICollection<int>                         VentilationIdOeuvre { get; private set; }
        [DataMember]
        public ICollection<byte>                        VentilationIdNiveauCompletude { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdAuteur { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdMarque { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdMarqueRang1 { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdSerie { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdGenre { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdLexique { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdPublic { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdTheme { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdMatiere { get; private set; }
        [DataMember]
        public ICollection<Int16>                       VentilationIdTypeCA { get; private set; }
        [DataMember]
        public ICollection<EnregistrementVentilator.Disponibilite> VentilationIdDisponibilite { get; private set; }
        [DataMember]
        public ICollection<Refonte.Constants.Global.Etat>          VentilationIdEtat { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdDewey { get; private set; }
        [DataMember]
        public ICollection<Int16>                       VentilationIdDeweyLH { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdClilFel { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdClilCalculé { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdThema { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationIdQualificatif { get; private set; }
        [DataMember]
        public ICollection<EnregistrementVentilator.DistributeurPays> VentilationIdDistributeurPays { get; private set; }
        [DataMember]
        public ICollection<Refonte.Constants.Enregistrement.RaisonInaccessibilité> VentilationRaisonInaccessibilité { get; private set; }
        [DataMember]
        public ICollection<LienDewey>                   VentilationLienDewey { get; private set; }
        [DataMember]
        public ICollection<bool>                        VentilationPNB { get; private set; }
        [DataMember]
        public ICollection<bool>                        VentilationPOD { get; private set; }
        [DataMember]
        public ICollection<int>                         VentilationSuiviPar { get; private set; }

        /// <summary>
        /// Returns a deep copy through the copy constructor, typed as the interface so callers can
        /// clone queries without knowing their concrete class.
        /// </summary>
        public IQueryBase Clone()
        {
            return new EnregistrementQuery(this);
        }

        /// <summary>
        /// One block of search filters. Pickers and sets start out empty, while strings, nullable
        /// flags and a few lists start out null, meaning that filter is not set.
        /// </summary>
        [DataContract]
        public class QueryParameters : QueryBase
        {
            /// <summary>
            /// Prefixes that ProduitFormat writes in front of the number in NoProduit;
            /// InitializeLHAP uses the AP prefix, and the InitializeLHLDS overloads use LDS.
            /// </summary>
            public const string Produit_LDS         = "LDS";
            public const string Produit_AP          = "AP";
            public const string Produit_Lot         = "LOT";
            public const string Produit_Panier      = "PANIER";
            /// <summary>
            /// IsbnsEans, ExcludeIdThemeList, ExcludeIdEnregistrementList, the strings and the
            /// nullable values are left null here, and the copy constructor keeps them null.
            /// </summary>
            public QueryParameters()
            {
                Auteur = new PickerParameter<int>();
                Marque = new PickerParameter<int>();
                Serie = new PickerParameter<int>();

                IdNiveauCompletude = new HashSet<byte>();
                Genre = new PickerParameter<int>();
                Public = new PickerParameter<int>();
                Theme = new PickerParameter<int>();
                Dewey = new PickerParameter<LienDewey>();
                DeweyLH = new PickerParameter<Int16>();
                ClilCalculé = new PickerParameter<int>();
                ClilFel = new PickerParameter<int>();
                Thema = new PickerParameter<int>();
                Qualificatif = new PickerParameter<int>();
                Matiere = new PickerParameter<int>();
                Lexique = new PickerParameter<int>();
                Disponible = new HashSet<Disponibilite>();
                Distributeur = new PickerParameter<EntiteReference>();
                IdCategorieSerie = new HashSet<byte>();
                IdFamille = new HashSet<byte>();
                IdCategorie = new HashSet<Int16>();
                IdFormatFeuilletage = new HashSet<short>();
                StatutFeuilletage = new HashSet<byte>();

                IdTypeCA = new HashSet<Int16>();

                IdUtilisateurSuiviPar = new HashSet<int>();

                DateRangeProductionValise   = new DateRangeQuery();
                DateLeveeEmbargoDiffusion   = new DateRangeQuery();

                SourceCollection = new HashSet<Refonte.Constants.Global.Source>();
                FournisseurCollection = new HashSet<Fournisseur>();
                FournisseurIdCréneauList     = new HashSet<Tuple<Fournisseur, byte?>>();
            }
            /// <summary>
            /// Deep copy used by Clone. Every picker, set, date range and availability block gets
            /// its own new object, so changes to the copy stay local. The two obsolete members are
            /// not carried over; OnDeserialized folds their values into HasCouverture and
            /// FournisseurIdCréneauList.
            /// </summary>
            public QueryParameters(QueryParameters original)
                : base(original)
            {
                NoCalipse = original.NoCalipse;
                Titre = original.Titre;
                Auteur = new PickerParameter<int>(original.Auteur);
                Marque = new PickerParameter<int>(original.Marque);
                LimiterMarquesAnnonceurLH = original.LimiterMarquesAnnonceurLH;
                LimiterMarquesRang1 = original.LimiterMarquesRang1;
                Serie = new PickerParameter<int>(original.Serie);
                IsbnEan = original.IsbnEan;
                IsbnEanPropre = original.IsbnEanPropre;
                // A null list stays null. Otherwise the copy is always a List, whatever type the
                // original used.
                if (original.IsbnsEans == null)
                    IsbnsEans = null;
                else {
                    List<string> list = new List<string>(original.IsbnsEans);
                    list.TrimExcess();
                    IsbnsEans = list; }
                IdCategorieLot = original.IdCategorieLot;
                IdLot = original.IdLot;
                IdResultatProduit = original.IdResultatProduit;
                MinQuandValidationRED = original.MinQuandValidationRED;
                MaxQuandValidationRED = original.MaxQuandValidationRED;
                IdPlanningDossier = original.IdPlanningDossier;
                IdPlanningDossierDeltaMissing = original.IdPlanningDossierDeltaMissing;
                IdPlanningDossierDeltaExcess = original.IdPlanningDossierDeltaExcess;
                IdNiveauCompletude = new HashSet<byte>(original.IdNiveauCompletude);
                Genre = new PickerParameter<int>(original.Genre);
                Public = new PickerParameter<int>(original.Public);
                Theme = new PickerParameter<int>(original.Theme);
                Dewey = new PickerParameter<LienDewey>(original.Dewey);
                DeweyLH = new PickerParameter<Int16>(original.DeweyLH);
                ClilCalculé = new PickerParameter<int>(original.ClilCalculé);
                ClilFel = new PickerParameter<int>(original.ClilFel);
                Thema = new PickerParameter<int>(original.Thema);
                Qualificatif = new PickerParameter<int>(original.Qualificatif);
                Matiere = new PickerParameter<int>(original.Matiere);
                Lexique = new PickerParameter<int>(original.Lexique);
                // Starts empty and adds a deep copy of each entry, because a Disponibilite holds
                // mutable sets and a date range that the new block must not share.
                Disponible = new HashSet<Disponibilite>();

                foreach (Disponibilite disponibillite in original.Disponible)
                    Disponible.Add(new Disponibilite(disponibillite));

                AnneeEdition = original.AnneeEdition;
                Distributeur = new PickerParameter<EntiteReference>(original.Distributeur);
                ISSN = original.ISSN;
                IdCategorieSerie = new HashSet<byte>(original.IdCategorieSerie);
                IdFamille = new HashSet<byte>(original.IdFamille);
                IdCategorie = new HashSet<Int16>(original.IdCategorie);

                IdFormatFeuilletage = new HashSet<short>(original.IdFormatFeuilletage);
                StatutFeuilletage = new HashSet<byte>(original.StatutFeuilletage);

                // This set, like SourceCollection and FournisseurCollection below, is copied only
                // when the original holds one; OnDeserialized gives a stored query all three.
                if (original.IdUtilisateurSuiviPar != null)
                    IdUtilisateurSuiviPar = new HashSet<int>(original.IdUtilisateurSuiviPar);

                PNB = original.PNB;
                LivreEnMain = original.LivreEnMain;

                POD = original.POD;
                Accessibilite = original.Accessibilite;
                NoProduit = original.NoProduit;
                IncludeLH_LDS = original.IncludeLH_LDS;
                IncludeLH_AP = original.IncludeLH_AP;
                MustHaveDeweyLH = original.MustHaveDeweyLH;
                MustHavePrix = original.MustHavePrix;
                // Both exclusion lists keep a null as null, and are otherwise copied into a
                // HashSet, even when the original was the array set by InitializeLHLDS.
                ExcludeIdThemeList = original.ExcludeIdThemeList == null ? null : new HashSet<int>(original.ExcludeIdThemeList);
                HasResume = original.HasResume;
                HasCouverture = original.HasCouverture;
                ContenuCoffret = original.ContenuCoffret;
                ExcludeIdEnregistrementList = original.ExcludeIdEnregistrementList == null ? null : new HashSet<int>(original.ExcludeIdEnregistrementList);
                IdTypeCA = new HashSet<Int16>(original.IdTypeCA);

                DateRangeProductionValise   = new DateRangeQuery(original.DateRangeProductionValise);
                DateLeveeEmbargoDiffusion   = new DateRangeQuery(original.DateLeveeEmbargoDiffusion);

                // Copied into a HashSet, so duplicate pairs that a deserialized List could hold
                // collapse to one; the tuples themselves are immutable and can be shared.
                FournisseurIdCréneauList     = new HashSet<Tuple<Fournisseur, byte?>>(original.FournisseurIdCréneauList);

                IdPersonneTitreForme                                    = original.IdPersonneTitreForme;
                IdCollectiviteAccueilTitreFormeOuOrganisatriceExposition= original.IdCollectiviteAccueilTitreFormeOuOrganisatriceExposition;
                EmbargoResume                                           = original.EmbargoResume;

                if (original.SourceCollection != null)
                    SourceCollection = new HashSet<Refonte.Constants.Global.Source>(original.SourceCollection);

                if (original.FournisseurCollection != null)
                    FournisseurCollection = new HashSet<Fournisseur>(original.FournisseurCollection);
            }

            /// <summary>
            /// Public setter; it may be null, meaning no ISBN/EAN list filter.
            /// </summary>
            [DataMember]
            public ICollection<string>              IsbnsEans { get; set; }
            [DataMember]
            public byte?   IdCategorieLot { get; set; }
            [DataMember]
            public int?    IdLot { get; set; }
            [DataMember]
            public int?     IdResultatProduit { get; set; }
            [DataMember]
            public DateTime? MinQuandValidationRED { get; set; }
            [DataMember]
            public DateTime? MaxQuandValidationRED { get; set; }
            [DataMember]
            public int?    IdPlanningDossier { get; set; }
            [DataMember]
            public bool IdPlanningDossierDeltaMissing { get; set; }
            [DataMember]
            public bool IdPlanningDossierDeltaExcess { get; set; }
            [DataMember]
            public string                               Titre { get; set; }
            [DataMember]
            public PickerParameter<int>                 Auteur { get; set; }

            /// <summary>
            /// Pickers with private setters are replaced only by the constructors and
            /// OnDeserialized; callers change a filter by editing the picker, as
            /// InitializeLHLDS_More does with Theme.Ids.
            /// </summary>
            [DataMember]
            public PickerParameter<Int16>               DeweyLH { get; private set; }
            [DataMember]
            public PickerParameter<LienDewey>           Dewey { get; private set; }
            [DataMember]
            public PickerParameter<int>                 Genre { get; private set; }
            [DataMember]
            public PickerParameter<int>                 Public { get; private set; }
            [DataMember]
            public PickerParameter<int>                 Theme { get; private set; }
            [DataMember]
            public PickerParameter<int>                 Matiere { get; private set; }
            [DataMember]
            public PickerParameter<int>                 Lexique { get; private set; }
            [DataMember]
            public PickerParameter<int>                 ClilFel { get; private set; }
            [DataMember]
            public PickerParameter<int>                 ClilCalculé { get; private set; }
            [DataMember]
            public PickerParameter<int>                 Thema { get; private set; }
            [DataMember]
            public PickerParameter<int>                 Qualificatif { get; private set; }
            [DataMember]
            public string                               NoCalipse { get; set; }
            [DataMember]
            public string                               IsbnEan { get; set; }
            [DataMember]
            public bool                                 IsbnEanPropre { get; set; }
            [DataMember]
            public string                               AnneeEdition { get; set; }
            [DataMember]
            public PickerParameter<EntiteReference>     Distributeur { get; private set; }
            /// <summary>
            /// Null only on an object built by the copy constructor from an original that lacked
            /// it; the parameterless constructor and OnDeserialized always create it.
            /// </summary>
            [DataMember]
            public ICollection<int> IdUtilisateurSuiviPar { get; private set; }
            [DataMember]
            public PickerParameter<int>                 Serie { get; private set; }
            [DataMember]
            public string                               ISSN { get; set; }
            [DataMember]
            public ICollection<byte>                    IdCategorieSerie { get; private set; }
            [DataMember]
            public PickerParameter<int>                 Marque { get; private set; }
            [DataMember]
            public bool?                                LimiterMarquesAnnonceurLH { get; set; }
            [DataMember]
            public bool                                 LimiterMarquesRang1 { get; set; }
            /// <summary>
            /// Holds the availability blocks that the Initialize presets add; InitializeDossierLH
            /// replaces the whole set.
            /// </summary>
            [DataMember]
            public ICollection<Disponibilite>           Disponible { get; private set; }
            [DataMember]
            public ICollection<byte>                    IdFamille { get; private set; }
            [DataMember]
            public ICollection<Int16>                   IdCategorie { get; private set; }
            [DataMember]
            public ICollection<Int16>                   IdFormatFeuilletage { get; private set; }
            [DataMember]
            public ICollection<byte>                    StatutFeuilletage { get; private set; }
            [DataMember]
            public bool?                                PNB { get; set; }
            [DataMember]
            public bool?                                LivreEnMain { get; set; }
            [DataMember]
            public bool?                                POD { get; set; }
            [DataMember]
            public bool?                                Accessibilite { get; set; }
            [DataMember]
            public ICollection<byte>                    IdNiveauCompletude { get; private set; }
            [DataMember]
            public bool?                                MustHaveDeweyLH { get; set; }
            [DataMember]
            public bool?                                MustHavePrix { get; set; }
            /// <summary>
            /// Public setter; InitializeLHLDS assigns a fixed four-element array here, so adding to
            /// it afterwards throws NotSupportedException until a copy turns it into a HashSet.
            /// </summary>
            [DataMember]
            public ICollection<int>                     ExcludeIdThemeList { get; set; }
            [DataMember]
            public ICollection<int>                     ExcludeIdEnregistrementList { get; set; }
            [DataMember]
            public string                               NoProduit { get; set; }
            [DataMember]
            public bool                                 IncludeLH_LDS { get; set; }
            [DataMember]
            public bool                                 IncludeLH_AP { get; set; }
            [DataMember]
            public bool?                                HasResume { get; set; }
            [DataMember]
            public bool?                                HasCouverture { get; set; }
            [DataMember]
            public bool?                                ContenuCoffret { get; set; }
            [DataMember]
            public ICollection<Int16>                   IdTypeCA { get; private set; }
            [DataMember]
            public DateRangeQuery                           DateRangeProductionValise { get; private set; }
            [DataMember]
            public DateRangeQuery                           DateLeveeEmbargoDiffusion { get; private set; }

            /// <summary>
            /// Still read under its stored name so that older data can load. With EmitDefaultValue
            /// false, a null is not written, so once OnDeserialized clears it, saving again writes
            /// only FournisseurIdCréneauList.
            /// </summary>
            [DataMember(Name = "IdCréneau", EmitDefaultValue = false)] // obsolète
            public byte?                                IdCréneauObsolete { get; set; }
            /// <summary>
            /// Each pair links a supplier to an optional slot id; the constructors make it a
            /// HashSet, while OnDeserialized creates a List when the stored data has none.
            /// </summary>
            [DataMember]
            public ICollection<Tuple<Fournisseur, byte?>> FournisseurIdCréneauList { get; set; }
            [DataMember]
            public int?                                 IdPersonneTitreForme { get; set; }
            [DataMember]
            public int?                                 IdCollectiviteAccueilTitreFormeOuOrganisatriceExposition { get; set; }
            [DataMember]
            public bool?                                EmbargoResume { get; set; }
            [DataMember]
            public ICollection<Refonte.Constants.Global.Source> SourceCollection { get; set; }
            [DataMember]
            public ICollection<Fournisseur>             FournisseurCollection { get; set; }

            /// <summary>
            /// Runs after the serializer fills the object. It first moves obsolete members into
            /// their replacements, then gives every member that older stored data may lack an empty
            /// default, so later code can use them without null checks.
            /// </summary>
            [OnDeserialized]
            void OnDeserialized(StreamingContext sc)
            {
                // A stored HasImage value overwrites any HasCouverture read from the same data; it
                // is then cleared so it is not written again.
                if (HasImageObsolete.HasValue)
                {
                    HasCouverture = HasImageObsolete;
                    HasImageObsolete = null;
                }

                // Stored queries from before these ranges existed get empty ranges, which the copy
                // constructor needs, since it copies them without a null check.
                if (DateRangeProductionValise == null)
                    DateRangeProductionValise = new DateRangeQuery();
                if (DateLeveeEmbargoDiffusion == null)
                    DateLeveeEmbargoDiffusion = new DateRangeQuery();

                // A List here, not a HashSet as in the constructors, so a deserialized query may
                // hold duplicate pairs until it is copied.
                if (FournisseurIdCréneauList == null)
                    FournisseurIdCréneauList = new List<Tuple<Fournisseur, byte?>>();

                // The old single "IdCréneau" value moves into FournisseurIdCréneauList as a pair
                // with Fournisseur.Welnolia. It is then cleared so that a later serialization writes
                // only the list. This must run after the null check above, because Add needs the
                // list to exist.
                if (IdCréneauObsolete.HasValue)
                {

                    FournisseurIdCréneauList.Add(Tuple.Create(Fournisseur.Welnolia, IdCréneauObsolete));
                    IdCréneauObsolete = null;
                }
                // Older stored data without these pickers gets empty ones, matching the
                // parameterless constructor, so the copy constructor can copy them.
                if (ClilFel == null)
                    ClilFel = new PickerParameter<int>();
                if (ClilCalculé == null)
                    ClilCalculé = new PickerParameter<int>();
                if (Thema == null)
                    Thema = new PickerParameter<int>();
                if (Qualificatif == null)
                    Qualificatif = new PickerParameter<int>();

                if (IdFormatFeuilletage == null)
                    IdFormatFeuilletage = new HashSet<short>();
                if (StatutFeuilletage == null)
                    StatutFeuilletage = new HashSet<byte>();
                // The search forms build their "suivi par" list and their source and supplier
                // filters only on a set, and their blank reset and visibility read them.
                if (IdUtilisateurSuiviPar == null)
                    IdUtilisateurSuiviPar = new HashSet<int>();
                if (SourceCollection == null)
                    SourceCollection = new HashSet<Refonte.Constants.Global.Source>();
                if (FournisseurCollection == null)
                    FournisseurCollection = new HashSet<Fournisseur>();
            }

            /// <summary>
            /// A private field rather than a property, read under the stored name HasImage;
            /// IsRequired false lets data without it load, and EmitDefaultValue false drops it from
            /// output once it is null.
            /// </summary>
            [DataMember(Name = "HasImage", IsRequired = false, EmitDefaultValue = false)] // obsolète
            private bool?                               HasImageObsolete;

            /// <summary>
            /// One availability condition: a set of availability ids, a country id and a
            /// publication date range. Instances are kept in the Disponible set, so equality and
            /// hashing compare by value.
            /// </summary>
            [DataContract]
            public class Disponibilite
            {
                [DataMember]
                public ICollection<byte> IdDisponibilite { get; private set; }
                [DataMember]
                public int IdPays { get; set; }
                [DataMember]
                public DateRangeQuery DateParution { get; private set; }

                public Disponibilite()
                {
                    IdDisponibilite = new HashSet<byte>();
                    DateParution = new DateRangeQuery();
                }
                /// <summary>
                /// Chains to the parameterless constructor first so that the set and DateParution
                /// exist before Min and Max are set. Its IdDisponibilite starts empty, and callers
                /// add ids afterwards.
                /// </summary>
                public Disponibilite(DateTime? minDateParution, DateTime? maxDateParution, int MarchePays)
                    : this()
                {
                    DateParution.Min = minDateParution;
                    DateParution.Max = maxDateParution;
                    IdPays = MarchePays;
                }
                /// <summary>
                /// Does not chain to this(); it builds its own set and date range from the other
                /// block, so the two never share mutable state.
                /// </summary>
                public Disponibilite(Disponibilite other)
                {
                    IdDisponibilite = new HashSet<byte>(other.IdDisponibilite);
                    IdPays = other.IdPays;
                    DateParution = new DateRangeQuery(other.DateParution);
                }

                /// <summary>
                /// XOR makes the hash independent of the order the set is enumerated in. With ids
                /// {2, 5} the loop gives 2 ^ 5 = 7, which is then XORed with the hashes of IdPays
                /// and DateParution.
                /// </summary>
                public override int GetHashCode()
                {
                    int hash = 0;

                    foreach (byte id in this.IdDisponibilite)
                        hash ^= id.GetHashCode();

                    return hash ^ this.IdPays.GetHashCode() ^ this.DateParution.GetHashCode();
                }
                /// <summary>
                /// Any object that is not a Disponibilite, including null, is unequal. Otherwise
                /// the id sets are compared through CollectionUtils.SetEqualsIf, then the country
                /// id, then the date ranges with the == operator.
                /// </summary>
                public override bool Equals(object obj)
                {
                    Disponibilite other = obj as Disponibilite;
                    if (other == null)
                        return false;

                    return SynoVex.Utility.CollectionUtils.SetEqualsIf(other.IdDisponibilite, this.IdDisponibilite)
                          && other.IdPays == this.IdPays
                          && other.DateParution == this.DateParution;
                }
            }

            /// <summary>
            /// Overrides the base clone with the deep copy constructor, so cloning a block never
            /// shares its sets with the original.
            /// </summary>
            public override IQueryBase Clone()
            {
                return new QueryParameters(this);
            }

            /// <summary>
            /// Writes the prefix, then "&lt;" when less is true, then the number. For example,
            /// ("LDS", 5, true) gives "LDS&lt;5", and ("AP", -1, false) gives "AP-1".
            /// </summary>
            private static string ProduitFormat(string produit, int numeroLH, bool less)
            {
                return string.Format("{0}{1}{2}", produit, less ? "<" : "", numeroLH);
            }

            /// <summary>
            /// Overwrites NoProduit with one AP code; any previous value is lost.
            /// </summary>
            public void InitializeLHAP(int numeroLH, bool less = false)
            {
                NoProduit   = ProduitFormat(QueryParameters.Produit_AP, numeroLH, less);
            }
            /// <summary>
            /// Joins one LDS code per number, separated by commas. For example, {3, 4} with less
            /// false gives "LDS3,LDS4". The result replaces NoProduit rather than adding to it.
            /// </summary>
            public void InitializeLHLDS(IEnumerable<int> numerosLH, bool less= false)
            {
                StringBuilder nop = new StringBuilder();

                foreach (int np in numerosLH)
                {
                    // A comma goes before every code but the first, so the string has no leading
                    // or trailing comma.
                    if (nop.Length > 0)
                        nop.Append(",");

                    nop.Append(ProduitFormat(QueryParameters.Produit_LDS, np, less));
                }

                NoProduit = nop.ToString();
            }
            /// <summary>
            /// Single-number form; wraps the number in an array so the comma logic stays in one
            /// place.
            /// </summary>
            public void InitializeLHLDS(int numeroLH, bool less = false)
            {
                this.InitializeLHLDS(new int[] { numeroLH }, less);
            }

            /// <summary>
            /// Merges the availability ids of every existing block into one new block with the
            /// given dates and country, then makes that block the only entry in Disponible. For
            /// example, blocks holding {1} and {1, 2} leave a single block with {1, 2}. It also
            /// requires accessibility, excludes box-set contents and adds the Valide state.
            /// </summary>
            public void InitializeDossierLH(DateTime minDateParution, DateTime maxDateParution, int pMarchePays)
            {
                Disponibilite data = new Disponibilite(minDateParution, maxDateParution, pMarchePays);

                foreach (var disp in this.Disponible)
                {
                    if (disp.IdDisponibilite.Count > 0)
                        foreach (var dis in disp.IdDisponibilite)
                            data.IdDisponibilite.Add(dis);
                }

                // A new set is needed because the old blocks are dropped. Their ids were already
                // gathered into data in the loop above, so this must come after it.
                this.Disponible = new HashSet<Disponibilite>();
                this.Disponible.Add(data);

                this.Accessibilite = true;
                this.ContenuCoffret = false;
                this.Gestion.EtatCollection.Add(Constants.Global.Etat.Valide);
            }

            /// <summary>
            /// Preset for the AP search. It writes "AP-1" into NoProduit, turns on the
            /// advertiser-brand limit and adds a block for the date range and country with the
            /// AParaitre status. Then it keeps only non-digital categories and adds each given
            /// supplier byte to FournisseurCollection, which must not be null. Existing Disponible
            /// blocks and filters are kept, not replaced.
            /// </summary>
            public void InitializeLHAP(DateTime minDateParution, DateTime maxDateParution, IList<Categorie> categories, int pMarchePays, IList<byte> ColFournisseur)
            {
                this.InitializeLHAP(EnregistrementQuery.NuméroLH_NotYet);
                this.LimiterMarquesAnnonceurLH = true;

                Disponibilite data = new Disponibilite(minDateParution, maxDateParution, pMarchePays);
                // The id comes from the status value through GetId; this block therefore matches
                // only records with that availability.
                data.IdDisponibilite.Add(DisponibiliteEnum.AParaitre.GetId());

                this.Disponible.Add(data);

                this.Accessibilite = true;
                this.ContenuCoffret = false;

                // IsNumerique picks out digital categories, which are left out; the remaining ids
                // are added to whatever IdCategorie already holds.
                foreach (Categorie cat in categories)
                {
                    if (!SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique.Categorie.IsNumerique(cat.Id))
                        IdCategorie.Add(cat.Id);
                }

                this.Gestion.EtatCollection.Add(Constants.Global.Etat.Valide);

                // Each byte is cast directly to the Fournisseur enum; a byte with no named member
                // still gets added as its raw value.
                foreach (byte byteFourni in ColFournisseur)
                {
                    Fournisseur ByteF = (Fournisseur)byteFourni;

                    FournisseurCollection.Add(ByteF);
                }
            }

            /// <summary>
            /// Preset for the LDS search. It writes "LDS-1" into NoProduit and adds a block with
            /// the Disponible status for the dates and country. It requires both completeness
            /// levels, a Dewey LH, a price and no summary embargo. It adds the suppliers and
            /// L-coded categories, and sets a fixed list of excluded themes.
            /// </summary>
            public void InitializeLHLDS(DateTime minDateParution, DateTime maxDateParution, IList<Categorie> categories, int pMarchePays, IList<byte> ColFournisseur)
            {
                this.InitializeLHLDS(EnregistrementQuery.NuméroLH_NotYet);

                Disponibilite data = new Disponibilite(minDateParution, maxDateParution, pMarchePays);
                data.IdDisponibilite.Add(DisponibiliteEnum.Disponible.GetId());
                this.Disponible.Add(data);

                this.Accessibilite  = true;
                this.ContenuCoffret = false;

                // Both levels are added to the same set, so a record at either level matches,
                // assuming the set is read as a list of allowed values.
                this.IdNiveauCompletude.Add( Refonte.Constants.Enregistrement.NiveauCompletude.IdComplet);
                this.IdNiveauCompletude.Add(Refonte.Constants.Enregistrement.NiveauCompletude.IdIndexation);

                this.MustHaveDeweyLH    = true;
                this.MustHavePrix       = true;
                this.Gestion.EtatCollection.Add(Constants.Global.Etat.Valide);
                this.EmbargoResume = false;

                foreach (byte byteFourni in ColFournisseur)
                {
                    FournisseurCollection.Add((Fournisseur)byteFourni);
                }

                foreach (Categorie cat in categories)
                {
                    // Keeps categories whose Code starts with "L", except Partition and Epub. A
                    // category with a null Code throws NullReferenceException here.
                    if (cat.Code.StartsWith("L")
                        && cat.Id != (short)LibelleExternePhysique.Partition
                        && cat.Id != (short)LibelleExternePhysique.Epub)
                        IdCategorie.Add(cat.Id);
                }

                // Niveaux is added after the loop, whether or not it was in the list passed in or
                // passed the "L" test.
                IdCategorie.Add((short)LibelleExternePhysique.Niveaux);

                // Replaces any earlier exclusion list with these four theme ids, as a fixed-size
                // array.
                this.ExcludeIdThemeList  = new int[] { Refonte.Constants.Indexation.Theme.IdColoriages, Refonte.Constants.Indexation.Theme.IdGommettes, Refonte.Constants.Indexation.Theme.IdPuzzles, Refonte.Constants.Indexation.Theme.IdJouets };
            }

            /// <summary>
            /// Same preset as InitializeLHLDS except that the block uses the AParaitre status, no
            /// theme exclusion list is set, and the theme filter is set to the given ids instead.
            /// </summary>
            public void InitializeLHLDS_More(DateTime minDateParution
                                   , DateTime maxDateParution
                                   , IList<Categorie> categories
                                   , int pMarchePays
                                   , IList<byte> ColFournisseur
                                   , List<int> plsLiaisonTheme)
            {
                this.InitializeLHLDS(EnregistrementQuery.NuméroLH_NotYet);

                Disponibilite data = new Disponibilite(minDateParution, maxDateParution, pMarchePays);
                data.IdDisponibilite.Add(DisponibiliteEnum.AParaitre.GetId());
                this.Disponible.Add(data);

                this.Accessibilite = true;
                this.ContenuCoffret = false;

                this.IdNiveauCompletude.Add(Refonte.Constants.Enregistrement.NiveauCompletude.IdComplet);
                this.IdNiveauCompletude.Add(Refonte.Constants.Enregistrement.NiveauCompletude.IdIndexation);

                this.MustHaveDeweyLH = true;
                this.MustHavePrix = true;
                this.Gestion.EtatCollection.Add(Constants.Global.Etat.Valide);
                this.EmbargoResume = false;

                foreach (byte byteFourni in ColFournisseur)
                {
                    FournisseurCollection.Add((Fournisseur)byteFourni);
                }

                foreach (Categorie cat in categories)
                {
                    if (cat.Code.StartsWith("L")
                        && cat.Id != (short)LibelleExternePhysique.Partition
                        && cat.Id != (short)LibelleExternePhysique.Epub)
                        IdCategorie.Add(cat.Id);
                }

                IdCategorie.Add((short)LibelleExternePhysique.Niveaux);

                // The old ids are cleared first, so after the call the theme picker holds exactly
                // the given list; UseIds is then switched on so that the picker filters by those
                // ids.
                Theme.Ids.Clear();
                SynoVex.Utility.CollectionUtils.AddValues(Theme.Ids, plsLiaisonTheme);
                Theme.UseIds = true;
            }
        }
    }
}
