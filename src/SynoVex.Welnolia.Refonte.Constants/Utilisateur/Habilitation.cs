/*
 * Permission names as dotted strings, grouped in nested static classes by area. Most groups pair a
 * read name with a write name built by appending ".Ecriture", so both share one prefix. Every name
 * is a compile-time constant except the FD pair, which is built from a type id on each call.
 * Constants declared without an access modifier are private to their own class and cannot be read
 * from outside it.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Utilisateur
{
    public static class Habilitation
    {
        /// <summary>
        /// Top-level names are bare words with no prefix; the nested classes supply their own
        /// prefixes inside their literals.
        /// </summary>
        public const string Portefeuille = "Portefeuille";

        const string RaportImportEE = "RapportImportEE";

        public const string CampagnesLH = "CampagnesLH";

        const string Paniers = "Paniers";
        const string RequetesSauvees = "RequetesSauvees";

        public const string Produits = "Produits";

        const string SitesEtOutils = "SitesEtOutils";

        const string StatistiquesProduction = "StatistiquesProduction";

        public const string SuiviProduction = "SuiviProduction";
        /// <summary>
        /// Concatenated at compile time into "SuiviProduction.Parametre", so it follows any change
        /// to the SuiviProduction string.
        /// </summary>
        public const string SuiviProductionParametre = SuiviProduction + ".Parametre";
        public const string DictionnaireOrthographique = "DictionnaireOrthographique";

        /// <summary>
        /// Lecture is private, yet Ecriture still expands to "Habilitation.Ecriture", because
        /// constant concatenation happens at compile time.
        /// </summary>
        const string Lecture = "Habilitation";
        public const string Ecriture = Lecture + ".Ecriture";

        public const string AccesSysteme = "AccesSysteme";

        #region CA

        /// <summary>
        /// Groups the CA names; only FD and Gestion expose anything outside it.
        /// </summary>
        public static class CA
        {
            const string Statistiques = "CA.Statistiques";

            #region Feuille de debit

            /// <summary>
            /// Unlike the other groups, FD builds its names from a type id, so they cannot be
            /// constants and are computed on each call.
            /// </summary>
            public static class FD
            {
                /// <summary>
                /// string.Format writes the short in decimal, so idType 12 gives "CA.12.Lecture";
                /// the name has no FD segment, and the id sits right after "CA.".
                /// </summary>
                public static string Lecture(short idType)
                {
                    return string.Format("CA.{0}.Lecture", idType);
                }

                /// <summary>
                /// Same pattern ending in ".Action", so type 12 yields "CA.12.Action"; the read and
                /// action names of one type differ only in the last segment.
                /// </summary>
                public static string Action(short idType)
                {
                    return string.Format("CA.{0}.Action", idType);
                }
            }

            #endregion Feuille de debit

            #region Gestion

            /// <summary>
            /// Its Lecture literal already carries the "CA." prefix, so Ecriture evaluates to
            /// "CA.Gestion.Ecriture", a name that no numeric FD id can produce.
            /// </summary>
            public static class Gestion
            {
                public const string Lecture = "CA.Gestion";
                public const string Ecriture = Lecture + ".Ecriture";
            }

            #endregion Gestion
        }

        #endregion CA

        #region Velralor

        /// <summary>
        /// The usual pair: Lecture is the bare root, and Ecriture appends ".Ecriture".
        /// </summary>
        public static class Velralor
        {
            public const string Lecture = "Velralor";
            public const string Ecriture = Lecture + ".Ecriture";
        }

        #endregion Velralor

        #region Auteur

        public static class Auteur
        {
            /// <summary>
            /// Lecture doubles as the prefix of the other names in this class, so changing its
            /// string changes them all.
            /// </summary>
            public const string Lecture = "Auteur";
            public const string Ecriture = Lecture + ".Ecriture";

            const string Proposition = Lecture + ".Proposition";
        }

        #endregion Auteur
        #region OBVOLIO

        public static class OBVOLIO
        {
            /// <summary>
            /// A single full literal, not derived from any Lecture root.
            /// </summary>
            public const string LectureImport = "OBVOLIO.LectureImport";
        }

        #endregion OBVOLIO

        #region ControleQualite

        public static class ControleQualite
        {
            const string Lecture = "ControleQualite";
            const string Ecriture = Lecture + ".Ecriture";
        }

        #endregion ControleQualite

        #region ElementsDeCouverture

        public static class ElementsDeCouverture
        {
            /// <summary>
            /// Same read and write pattern, giving "ElementsDeCouverture.Ecriture" for writing.
            /// </summary>
            public const string Lecture = "ElementsDeCouverture";
            public const string Ecriture = Lecture + ".Ecriture";
        }

        #endregion ElementsDeCouverture

        #region Enregistrement

        /// <summary>
        /// Every name here derives from Lecture, so all start with "Enregistrement.". Some suffixes
        /// are shortened: DateLeveeEmbargoDiffusion maps to "Enregistrement.DateLeveeEmbDiff" and
        /// FournisseurMultiple to "Enregistrement.FournisseurMulti".
        /// </summary>
        public static class Enregistrement
        {
            public const string Lecture = "Enregistrement";

            public const string Suppression = Lecture + ".Suppression";

            public const string RechercheDouchage = Lecture + ".RechercheDouchage";
            public const string EmbargoResume = Lecture + ".EmbargoResume";
            public const string DateLeveeEmbargoDiffusion = Lecture + ".DateLeveeEmbDiff";
            public const string SourceMultiple = Lecture + ".SourceMultiple";
            public const string FournisseurMultiple = Lecture + ".FournisseurMulti";
            public const string AffichageExport = Lecture + ".AffichageExport";

            /// <summary>
            /// A nested class can read the outer Lecture, so Ecriture here is
            /// "Enregistrement.Gestion.Ecriture", distinct from the top-level
            /// "Habilitation.Ecriture".
            /// </summary>
            public static class Gestion
            {
                public const string Ecriture = Lecture + ".Gestion.Ecriture";
            }
        }

        #endregion Enregistrement
        #region FluxAuto

        public static class FluxAuto
        {
            /// <summary>
            /// A single fixed name, "FluxAuto.Gestion", with no read and write pair.
            /// </summary>
            public const string Gestion = "FluxAuto.Gestion";
        }

        #endregion FluxAuto

        #region ImportONIX

        public static class ImportONIX
        {
            /// <summary>
            /// Read name only, equal to the bare root "ImportONIX".
            /// </summary>
            public const string Lecture = "ImportONIX";
        }

        #endregion ImportONIX

        #region Isu

        /// <summary>
        /// Full literals with an "Isu." prefix: one creation name for each record kind, plus one
        /// for assigning an editor.
        /// </summary>
        public static class Isu
        {
            public const string CreationTypeOeuvreExNihilo = "Isu.CreationTypeOeuvreExNihilo";
            public const string CreationTypeProduitExNihilo = "Isu.CreationTypeProduitExNihilo";
            public const string CreationTypeRevueExNihilo = "Isu.CreationTypeRevueExNihilo";
            public const string AssignerRedacteur = "Isu.AssignerRedacteur";
        }
        #endregion Isu

        #region List

        /// <summary>
        /// Inside List, the simple name Isu refers to List.Isu, not the outer Habilitation.Isu, so
        /// code elsewhere must write List.Isu to reach these scope names.
        /// </summary>
        public static class List
        {
            public static class Isu
            {
                /// <summary>
                /// Scope names for lists: All, Pole and Redacteur, each under "List.Isu.".
                /// </summary>
                public const string All = "List.Isu.All";
                public const string Pole = "List.Isu.Pole";
                public const string Redacteur = "List.Isu.Redacteur";

                const string Scan = "List.Isu.Scan";
            }

            public static class Utilisateur
            {
                /// <summary>
                /// Utilisateur offers only All and Pole, under "List.Utilisateur.".
                /// </summary>
                public const string All = "List.Utilisateur.All";
                public const string Pole = "List.Utilisateur.Pole";
            }
        }

        #endregion List
        #region Lot

        /// <summary>
        /// Lot.Lecture, "Lot", is the root of every name in this class and its nested classes. They
        /// spell it as Lot.Lecture so the reference stays clear even where a nested class declares
        /// its own Lecture.
        /// </summary>
        public static class Lot
        {
            public const string Lecture = "Lot";
            /// <summary>
            /// Each action appends its own segment, for example "Lot.CreationLotScan" and
            /// "Lot.PostChangement".
            /// </summary>
            public const string CreationDocument = Lecture + ".CreationDocument";
            public const string CreationArticle = Lecture + ".CreationArticle";
            public const string CreationLotScan = Lecture + ".CreationLotScan";
            public const string Nommage = Lecture + ".Nommage";
            public const string PostChangement = Lecture + ".PostChangement";

            #region Gestion (déplacement dans d'autres pôles)

            public static class Gestion
            {
                const string Lecture = Lot.Lecture + ".Gestion";
                const string Ecriture = Lecture + ".Ecriture";
            }

            #endregion Gestion (déplacement dans d'autres pôles)

            #region Liste

            /// <summary>
            /// Each name is Lot.Lecture plus a literal, so All becomes "Lot.List.All" and Own
            /// becomes "Lot.List.Own".
            /// </summary>
            public static class List
            {
                public const string All = Lot.Lecture + ".List.All";
                public const string Own = Lot.Lecture + ".List.Own";
                public const string PoleRedacteur = Lot.Lecture + ".List.PoleRedacteur";
                public const string PoleScan = Lot.Lecture + ".List.PoleScan";

                /// <summary>
                /// The circuit classes repeat the circuit letter inside their literals, for example
                /// "Lot.List.CircuitC.ValideSCAN". The strings are not derived from the class
                /// names, so renaming a class leaves its strings unchanged.
                /// </summary>
                public static class CircuitA
                {
                    public const string ValideCRE = Lot.Lecture + ".List.CircuitA.ValideCRE";
                }

                public static class CircuitB
                {
                    public const string ValideCRE = Lot.Lecture + ".List.CircuitB.ValideCRE";
                    public const string ValideCOE = Lot.Lecture + ".List.CircuitB.ValideCOE";
                }

                public static class CircuitC
                {
                    public const string ValideCRE = Lot.Lecture + ".List.CircuitC.ValideCRE";
                    public const string ValideCCRE = Lot.Lecture + ".List.CircuitC.ValideCCRE";
                    public const string ValideSCAN = Lot.Lecture + ".List.CircuitC.ValideSCAN";
                }

                public static class CircuitD
                {
                    public const string ValideCRE = Lot.Lecture + ".List.CircuitD.ValideCRE";
                    public const string ValideCOE = Lot.Lecture + ".List.CircuitD.ValideCOE";
                    public const string ValideSCAN = Lot.Lecture + ".List.CircuitD.ValideSCAN";
                }

                public static class CircuitE
                {
                    public const string ValideCRE = Lot.Lecture + ".List.CircuitE.ValideCRE";
                    public const string ValideCCRE = Lot.Lecture + ".List.CircuitE.ValideCCRE";
                    public const string ValideSCAN = Lot.Lecture + ".List.CircuitE.ValideSCAN";
                }

                public static class CircuitG
                {
                    public const string ValideCRE = Lot.Lecture + ".List.CircuitG.ValideCRE";
                    public const string ValideCCRE = Lot.Lecture + ".List.CircuitG.ValideCCRE";
                    public const string ValideSCAN = Lot.Lecture + ".List.CircuitG.ValideSCAN";
                }
            }

            #endregion Liste

            #region Validation

            /// <summary>
            /// Step names under "Lot.Validation.", so CRED gives "Lot.Validation.CRED", next to
            /// CRE, SCAN and COE.
            /// </summary>
            public static class Validation
            {
                public const string CRE = Lot.Lecture + ".Validation.CRE";
                public const string CRED = Lot.Lecture + ".Validation.CRED";
                public const string SCAN = Lot.Lecture + ".Validation.SCAN";
                public const string COE = Lot.Lecture + ".Validation.COE";
            }

            #endregion Validation
        }

        #endregion Lot
        #region Marque

        public static class Marque
        {
            /// <summary>
            /// SuiviPar names nest one level deeper, giving "Marque.SuiviPar.Lecture" and
            /// "Marque.SuiviPar.Ecriture".
            /// </summary>
            public const string Lecture = "Marque";
            public const string Ecriture = Lecture + ".Ecriture";
            public const string SuiviParLecture = Lecture + ".SuiviPar.Lecture";
            public const string SuiviParEcriture = Lecture + ".SuiviPar.Ecriture";
        }
        #endregion Marque

        #region Matiere

        public static class Matiere
        {
            public const string Lecture = "Matiere";

            const string Ecriture = Lecture + ".Ecriture";
            const string Proposition = Lecture + ".Proposition";
        }

        #endregion Matiere
        #region Oeuvre

        public static class Oeuvre
        {
            public const string Lecture = "Oeuvre";

            const string Ecriture = Lecture + ".Ecriture";
            const string Proposition = Lecture + ".Proposition";

            /// <summary>
            /// Derived from Lecture, giving "Oeuvre.SuppressionObsolete".
            /// </summary>
            public const string SuppressionObsolete = Lecture + ".SuppressionObsolete";
        }
        #endregion Oeuvre
        #region Panier

        #region Panier

        /// <summary>
        /// Creation and List are full literals, while Description and Validation derive from
        /// Panier.Lecture; both forms start with "Panier.".
        /// </summary>
        public static class Panier
        {
            public const string Lecture = "Panier";
            public const string Creation = "Panier.Creation";

            public const string List = "Panier.List";

            /// <summary>
            /// All and Own become "Panier.Description.All" and "Panier.Description.Own".
            /// </summary>
            public static class Description
            {
                public const string All = Panier.Lecture + ".Description.All";
                public const string Own = Panier.Lecture + ".Description.Own";
            }

            /// <summary>
            /// CCRE and SCAN become "Panier.Validation.CCRE" and "Panier.Validation.SCAN", apart
            /// from the Lot validation names.
            /// </summary>
            public static class Validation
            {
                public const string CCRE = Panier.Lecture + ".Validation.CCRE";
                public const string SCAN = Panier.Lecture + ".Validation.SCAN";
            }
        }

        #endregion Panier

        #region Planning

        public static class Planning
        {
            const string Lecture = "Planning";
            const string Ecriture = Lecture + ".Ecriture";
        }

        #endregion Planning
        #endregion Panier
        #region Production
        #region Journal de production

        /// <summary>
        /// A full literal, "Production.Ecriture", not built from a Lecture root.
        /// </summary>
        public static class Production
        {
            public const string Ecriture = "Production.Ecriture";
        }

        #endregion Journal de production
        #endregion Production

        #region Redaction

        public static class Redaction
        {
            const string Ecriture = "Redaction.Ecriture";
        }

        #endregion Redaction

        #region Scan

        /// <summary>
        /// A full literal, "Scan.Ecriture", not built from a Lecture root.
        /// </summary>
        public static class Scan
        {
            public const string Ecriture = "Scan.Ecriture";
        }

        #endregion Scan
        #region Serie

        public static class Serie
        {
            public const string Lecture = "Serie";

            const string Ecriture = Lecture + ".Ecriture";
            const string Proposition = Lecture + ".Proposition";
        }
        #endregion Serie
        #region Societe

        public static class Societe
        {
            public const string Lecture = "Societe";

            const string Ecriture = Lecture + ".Ecriture";
            const string ContactEcriture = Lecture + ".Contact.Ecriture";
            const string EmetteurEcriture = Lecture + ".Emetteur.Ecriture";
        }
        #endregion Societe

        #region TablesCloses

        /// <summary>
        /// Lecture is private, yet Ecriture still resolves to "TablesCloses.Ecriture" at compile
        /// time.
        /// </summary>
        public static class TablesCloses
        {
            const string Lecture = "TablesCloses";

            public const string Ecriture = Lecture + ".Ecriture";

            const string Proposition = Lecture + ".Proposition";
        }

        #endregion TablesCloses

        #region WS
        /// <summary>
        /// Its read name is "WS.Lecture", with a ".Lecture" suffix, unlike the areas where Lecture
        /// is the bare root.
        /// </summary>
        public static class WS
        {
            public const string Lecture = "WS.Lecture";
        }
        #endregion WS
    }
}
