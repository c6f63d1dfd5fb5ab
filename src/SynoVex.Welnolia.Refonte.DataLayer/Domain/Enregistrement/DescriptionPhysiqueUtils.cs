/*
 * Turns a stored physical-description entity into a DescriptionPhysiqueData contract whose profile
 * object matches the profile of its category. FromLinq finds the profile from the category's
 * family through the data service and copies the common flags. It then fills the profile from a
 * binary blob when one is stored, otherwise from legacy XML attributes (book, audio or video), and
 * falls back to a default profile from the table data. Book profiles then receive their
 * dimensions, and CheckValid throws when the profile's runtime class is not the one the category
 * requires. ConvertionReliure maps legacy binding codes, together with a support code, to binding,
 * cover, material and packaging ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Search;

namespace SynoVex.Welnolia.Refonte.DataLayer.Domain.Enregistrement
{
    public static class DescriptionPhysiqueUtils
    {
        #region Element And Attribute Name Of DescriptionXml
        // Éléments
        private const string Element_Livre = "livre";
        private const string Element_Audio = "audio";
        private const string Element_Video = "video";
        private const string Element_Logiciel = "logiciel";
        private const string Element_Numerique = "numerique";
        private const string Element_Carto = "carto";
        private const string Element_Planche = "planche";
        private const string Element_Jeux = "jeux";
        private const string Element_Pack = "pack";

        // Attributs
        private const string Attr_NbIllustrations = "NbIllu";
        private const string Attr_NbIllustrationsCouleur = "NbIlluCoul";
        private const string Attr_NbIllustrationsNoirBlanc = "NbIlluNb";
        private const string Attr_NbIllustrationsAutres = "NbIlluX";
        private const string Attr_DescriptionsAutresIllustrations = "DesIllu";
        private const string Attr_NbDeCartes = "NbCarte";
        private const string Attr_NbColonnes = "NbCol";
        private const string Attr_NbDepliants = "NbDepli";
        private const string Attr_NbDessins = "NbDessin";
        private const string Attr_NbFeuilles = "NbFeuil";
        private const string Attr_NbGraphiques = "NbGraph";
        private const string Attr_NbPages = "NbPages";
        private const string Attr_NbPhotos = "NbPhoto";
        private const string Attr_NbPlanches = "NbPlanche";
        private const string Attr_TailleCaracteres = "TCaract";
        private const string Attr_Reliure = "Reliure";
        private const string Attr_Support = "Support";
        private const string Attr_CodeSon = "CodeSon";
        private const string Attr_Duree = "Duree";
        #endregion

        /// <summary>
        /// Recomputes the profile from the category and maps it to the single profile class allowed
        /// for it. It throws when the profile value is unknown, when the profile data is missing,
        /// or when the data is of another class. FromLinq calls it last, so every contract it
        /// returns has passed these checks.
        /// </summary>
        internal static void CheckValid(DescriptionPhysiqueDataService descriptionPhysiqueDataService, DescriptionPhysiqueData descriptionPhysiqueData)
        {
            var profil = 
                DescriptionPhysiqueTableData.FamilleToProfil(
                    descriptionPhysiqueDataService
                        .CategorieToFamilleDictionary[descriptionPhysiqueData.IdCategorie],
                    descriptionPhysiqueData.IdCategorie);

            Type expected;
            switch (profil)
            {
                case Constants.DescriptionPhysique.Profil.PhysiqueLivres:
                    expected = typeof(DescriptionPhysiqueData.PDD_PhysiqueLivres);
                    break;
                case Constants.DescriptionPhysique.Profil.SurSupportPhysique:
                    expected = typeof(DescriptionPhysiqueData.PDD_SurSupportPhysique);
                    break;
                case Constants.DescriptionPhysique.Profil.Logiciel:
                    expected = typeof(DescriptionPhysiqueData.PDD_Logiciel);
                    break;
                case Constants.DescriptionPhysique.Profil.FichierNumerique:
                    expected = typeof(DescriptionPhysiqueData.PDD_FichierNumerique);
                    break;
                case Constants.DescriptionPhysique.Profil.OuvrageNumerique:
                    expected = typeof(DescriptionPhysiqueData.PDD_OuvrageNumerique);
                    break;
                case Constants.DescriptionPhysique.Profil.OuvrageNumeriqueEnLigne:
                    expected = typeof(DescriptionPhysiqueData.PDD_OuvrageNumeriqueEnLigne);
                    break;
                // The multiformat and audio digital-work profiles expect the same
                // PDD_OuvrageNumerique class as the plain digital-work profile.
                case Constants.DescriptionPhysique.Profil.OuvrageNumeriqueMultiformat:
                    expected = typeof(DescriptionPhysiqueData.PDD_OuvrageNumerique);
                    break;
                case Constants.DescriptionPhysique.Profil.OuvrageNumeriqueAudio:
                    expected = typeof(DescriptionPhysiqueData.PDD_OuvrageNumerique);
                    break;
                case Constants.DescriptionPhysique.Profil.CartographiePur:
                    expected = typeof(DescriptionPhysiqueData.PDD_CartographiePur);
                    break;
                case Constants.DescriptionPhysique.Profil.PlanchesPapeterie:
                    expected = typeof(DescriptionPhysiqueData.PDD_PlanchesPapeterie);
                    break;
                case Constants.DescriptionPhysique.Profil.JeuxNonElectroniques:
                    expected = typeof(DescriptionPhysiqueData.PDD_JeuxNonElectroniques);
                    break;
                case Constants.DescriptionPhysique.Profil.PackLibraire:
                    expected = typeof(DescriptionPhysiqueData.PDD_PackLibraire);
                    break;
                // Any profile value without a case here is rejected, so a new profile needs its
                // own case before contracts of that profile can pass.
                default:
                    throw new Exception(
                        String.Format(
                            "Profil de description physique inconnu: {0}", profil));
            }

            if (descriptionPhysiqueData.Profil == null) {
                throw new Exception(
                    String.Format(
                        "Les données du profil de description physique manquent pour {0}", profil));
            }

            // This is an exact type comparison, so a subclass of the expected class is rejected as
            // well.
            if (descriptionPhysiqueData.Profil.GetType() != expected) {
                throw new Exception(
                    String.Format(
                        "Les données du profil de description physique ne correspondent pas pour {0} ({1}): {2}",
                        profil, expected, descriptionPhysiqueData.Profil.GetType()));
            }
        }
        

        /// <summary>
        /// Contracts pretes a l'affichage.
        /// </summary>
        /// <param name="edp">Entitee mappee de la description physique</param>
        public static DescriptionPhysiqueData FromLinq(
            DescriptionPhysiqueDataService descriptionPhysiqueDataService,
            short idCategorie, Enregistrement_DescriptionPhysique edp)
        {
            // A missing entity gives null, not an empty contract, and CheckValid does not run.
            if (edp == null) return null;

            // Becomes true once the profile has been taken from the blob or from matching XML. If
            // it stays false, a default profile for the category replaces whatever was set.
            var specificDataOK = false;
            var profil =
                DescriptionPhysiqueTableData.FamilleToProfil(
                    descriptionPhysiqueDataService
                        .CategorieToFamilleDictionary[idCategorie],
                    idCategorie);
            var rv = DescriptionPhysiqueData.ServerCreate(edp.Id, idCategorie);

            // Besoin de l'enregistrement principal pour le diffuseur et pour le POD
            rv.Diffuseur = String.Empty;
            rv.CNUFDiffuseur = String.Empty;
            rv.PNB = false;
            rv.POD = false;
            // Diffuseur, CNUFDiffuseur, PNB and POD come from the first linked record, and only
            // for digital categories. Otherwise they keep the empty and false values set just
            // above.
            if (Constants.DescriptionPhysique.Categorie.IsNumerique(idCategorie))
            {
                Enregistrement_Fiche fiche = edp.Enregistrement_Fiche.FirstOrDefault();
                if (fiche != null) {
                    rv.Diffuseur = fiche.Diffuseur;
                    rv.CNUFDiffuseur = fiche.CNUFDiffuseur;
                    rv.PNB = fiche.PNB;
                    // POD is set from ImpressionDemande on the first EAN of type "n" of that
                    // record. Without such an EAN, POD stays false.
                    if (fiche.Enregistrement_EAN.Where(ean => ean.Type == "n").Any())
                        rv.POD = fiche.Enregistrement_EAN.Where(ean => ean.Type == "n").FirstOrDefault().ImpressionDemande ? true : false;
                }
            }

            // These flags and the accessibility list are copied unchanged, whatever the category.
            rv.PackPromotionnel = edp.PackPromotionnel;
            rv.KitEducatif = edp.KitEducatif;
            rv.CoffretLivres = edp.CoffretLivres;
            rv.ProduitMixte = edp.ProduitMixte;
            rv.AccessibilitesJsonList = edp.AccessibilitesJsonList;

            // Données specific pour le profil
            if (edp.Profil != null && edp.Profil.Length > 0) {
                // The blob is read as the base PDD type, so the concrete class is whatever was
                // stored. CheckValid later verifies that it fits the category.
                rv.Profil = 
                    SerializationHelper.ConvertFromBinary<DescriptionPhysiqueData.PDD>(edp.Profil);
                // For the downloadable digital file category, a stored PDD_FichierNumerique is
                // replaced by a PDD_OuvrageNumerique built from it. The exact-type check in
                // CheckValid therefore sees the converted class.
                if (idCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger && rv.Profil.GetType() == typeof(DescriptionPhysiqueData.PDD_FichierNumerique)) 
                    rv.Profil = new DescriptionPhysiqueData.PDD_OuvrageNumerique((DescriptionPhysiqueData.PDD_FichierNumerique)rv.Profil);

                // Units come from their own blob when one is stored, otherwise from an empty list.
                // On this path the NbUnite column is never read.
                if (edp.Unites != null && edp.Unites.Length > 0)
                    rv.Unites =
                        SerializationHelper.ConvertFromBinary<IList<DescriptionPhysiqueData.NombreUnite>>(edp.Unites);
                else
                    rv.Unites = new List<DescriptionPhysiqueData.NombreUnite>();

                specificDataOK = true;
            }
            else
            {
                // Unites vient du web ou du champs Nb_Volume 
                if (edp.NbUnite.HasValue)
                {
                    // Add is called on the list already in rv.Unites, so it must not be null here.
                    // For example, NbUnite 3 gives one entry {Nombre 3, Unite 1}, and a null
                    // NbUnite gives {Nombre 1, Unite 1}.
                    rv.Unites.Add(new DescriptionPhysiqueData.NombreUnite
                    {
                        Nombre = edp.NbUnite.Value,
                        Unite = 1
                    });
                }
                else
                {
                    rv.Unites.Add(new DescriptionPhysiqueData.NombreUnite
                    {
                        Nombre = 1,
                        Unite = 1
                    });
                }

                // Syntaxe xml pour physique livre et numerique
                XElement xml = edp.Description;
                // The element name chooses the reader, but the XML is used only when it agrees
                // with the category's profile. A livre element under a non-book profile, or any
                // other element name, leaves specificDataOK false and leads to the default
                // profile.
                if (xml != null) {
                    switch (xml.Name.ToString()) {
                        case Element_Livre:
                            // On utilise le xml uniquement pour Physique livre
                            if (profil == Constants.DescriptionPhysique.Profil.PhysiqueLivres) {
                                rv.Profil = LivreDataFromXml(xml, edp, idCategorie);
                                specificDataOK = true;
                            }
                            break;
                        case Element_Audio:
                            // On utilise le xml uniquement pour PhysiqueSon
                            if (profil == Constants.DescriptionPhysique.Profil.SurSupportPhysique) {
                                rv.Profil = AudioDataFromXml(xml);
                                specificDataOK = true;
                            }
                            break;
                        case Element_Video:
                            if (profil == Constants.DescriptionPhysique.Profil.SurSupportPhysique) {
                                rv.Profil = VideoDataFromXml(xml);
                                specificDataOK = true;
                            }
                            break;
                    }
                }
            }

            // Mise sur le bon profil dans tout les autres cas
            if (!specificDataOK)
            {
                // Builds the default profile for the category when neither the blob nor matching
                // XML supplied one. For example, a Logiciel profile with audio XML ends up here.
                rv.Profil = DescriptionPhysiqueTableData.CreateProfil(profil, idCategorie);
            }

            // Mapping de dimension du livre physique
            if (rv.Profil is DescriptionPhysiqueData.PDD_PhysiqueLivres)
            {
                // Runs for book profiles from any source (blob, XML or default). The entity's
                // dimension columns therefore replace any dimensions held in the blob.
                SetPhysicalBookDimensions((DescriptionPhysiqueData.PDD_PhysiqueLivres)rv.Profil, edp);
            }

            // Pure sanity check
            CheckValid(descriptionPhysiqueDataService, rv);
 
            return rv;
        }

        /// <summary>
        /// A missing dimension or weight becomes 0 instead of staying empty. For example, Hauteur
        /// null and Largeur 150 give HauteurMm 0 and LargeurMm 150.
        /// </summary>
        private static void SetPhysicalBookDimensions(DescriptionPhysiqueData.PDD_PhysiqueLivres rv, Enregistrement_DescriptionPhysique edp)
        {
            rv.EpaisseurMm = edp.Epaisseur.HasValue ? edp.Epaisseur.Value : 0;
            rv.HauteurMm = edp.Hauteur.HasValue ? edp.Hauteur.Value : 0;
            rv.LargeurMm = edp.Largeur.HasValue ? edp.Largeur.Value : 0;
            rv.Poids = edp.Poids.HasValue ? edp.Poids.Value : 0;
        }

        /// <summary>
        /// Builds a book profile from the legacy livre element plus columns of the entity. An
        /// element with any other name throws InvalidOperationException.
        /// </summary>
        private static DescriptionPhysiqueData.PDD_PhysiqueLivres LivreDataFromXml(XElement xml,
            Enregistrement_DescriptionPhysique edp, short idCategorie)
        {
            if (xml.Name.ToString() != Element_Livre) throw new InvalidOperationException();

            var rv = new DescriptionPhysiqueData.PDD_PhysiqueLivres();

            // On met une valeur de type d'emballage au départ pour éviter les NULL exceptions l.951
            rv.Packaging = new DescriptionPhysiqueData.Packaging { IdTypePackaging = 0 };

            // Defaults are applied before any attribute is read, so every value found below
            // overrides them. The packaging object created just before gives ConvertionReliure a
            // current id to read.
            rv.InitializeDefaults(idCategorie);

            // Ids conversions
            rv.NbPages = GetAttributeValueOrEmpty(xml, Attr_NbPages);

            // Only the exact value "g" means large characters. A missing or different value gives
            // false.
            rv.GrandsCaracteres = (GetAttributeValueOrEmpty(xml, Attr_TailleCaracteres) == "g") ? true : false;
            var support = GetAttributeValueOrEmpty(xml, Attr_Support);
            var reliure = GetAttributeValueOrEmpty(xml, Attr_Reliure);
            // Without a binding code, ConvertionReliure is skipped, so binding, cover, material
            // and packaging keep what the defaults left.
            if (!string.IsNullOrEmpty(reliure)) {
                ConvertionReliure(reliure, support, rv);
            }
            

            SetPhysicalBookDimensions(rv, edp);

            //Titre Couverture
            if (edp.TitreCouverture != null) {
                //On appelle la méthode du Contracts pour avoir un object String, qui seras derrière au getter, reconvertit en TitreCouverturee de TitreCouvertureDetails (ancien objet)
                rv.TitreCouverture =
                    TitreCalipseUtils.TitreDetailsFromXml(edp.TitreCouverture, false);
            }

            // Les quatre types d'illustration sont mutuellements exclusfs
            int nombre;
            // Only the first attribute found, in the order NbIllu, NbIlluX, NbIlluCoul, NbIlluNb,
            // is used, giving IdIllustrations 1, 4, 2 or 3. For example, NbIlluX="-1" together
            // with NbIlluCoul="5" gives IdIllustrations 4 and NbIllustrations 0. An attribute that
            // is present but not an integer counts as absent.
            if (GetAttributeValue(xml, Attr_NbIllustrations, out nombre)) {
                rv.IdIllustrations = 1;
                rv.NbIllustrations = (nombre == -1) ? 0 : nombre;
            } else if (GetAttributeValue(xml,Attr_NbIllustrationsAutres, out nombre)) {
                rv.IdIllustrations = 4;
                rv.NbIllustrations = (nombre == -1) ? 0 : nombre;
            } else if (GetAttributeValue(xml,Attr_NbIllustrationsCouleur, out nombre)) {
                rv.IdIllustrations = 2;
                rv.NbIllustrations = (nombre == -1) ? 0 : nombre;
            } else if (GetAttributeValue(xml,Attr_NbIllustrationsNoirBlanc, out nombre)) {
                rv.IdIllustrations = 3;
                rv.NbIllustrations = (nombre == -1) ? 0 : nombre;
            } else {
                // With no usable illustration attribute, the id becomes 0 and NbIllustrations
                // keeps its default.
                rv.IdIllustrations = 0;
            }

            // Nombres divers
            if (GetAttributeValue(xml, Attr_NbDessins, out nombre))
                rv.NbDessins = (nombre == -1) ? 0 : nombre;

            if (GetAttributeValue(xml, Attr_NbDeCartes, out nombre))
                rv.NbCartes = (nombre == -1) ? 0 : nombre;

            if (GetAttributeValue(xml, Attr_NbDepliants, out nombre))
                rv.NbDepliants = (nombre == -1) ? 0 : nombre;

            if (GetAttributeValue(xml, Attr_NbGraphiques, out nombre))
                rv.NbGraphiques = (nombre == -1) ? 0 : nombre;

            if (GetAttributeValue(xml, Attr_NbPhotos, out nombre))
                rv.NbPhotographies = (nombre == -1) ? 0 : nombre;

            if (GetAttributeValue(xml, Attr_NbPlanches, out nombre))
                rv.NbPlanches = (nombre == -1) ? 0 : nombre;

            rv.NbPages = GetAttributeValueOrEmpty(xml, Attr_NbPages);

            // CahierPhoto is forced to false for every XML book, whatever the defaults set.
            rv.CahierPhoto = false;

            return rv;
        }

        /// <summary>
        /// Convertion du code reliure redac vers welnolia pour physique livre
        /// Ajout le 29/07/11
        /// </summary>
        public static void ConvertionReliure(string reliure, string support, DescriptionPhysiqueData.PDD_PhysiqueLivres rv)
        {
            //Valeurs locales à stocker
            byte welnoliaReliure = 1;
            // These starting values apply when the code is unknown or a conditional case does not
            // match: binding 1, with assembly, cover and material 0.
            byte welnoliaAssemblage = 0;
            byte welnoliaTypeCouverture = 0;
            byte idMateriel = 0;

            //Si on est pas sur le cas d'un pack libraire dont le type d'emballage est "Caisse à rebord", on écrasera la valeur par défaut qu'on met l.718
            if (rv.Packaging == null)
            {
                rv.Packaging = new DescriptionPhysiqueData.Packaging() { IdTypePackaging = 0 };
            }
            // The current packaging id is kept unless a case overwrites it. An unknown code, or an
            // unmatched support under "*" or "H", therefore leaves packaging unchanged, while most
            // codes reset it to 0.
            byte idPackaging = rv.Packaging.IdTypePackaging;

            // The cases only set locals, and all five fields are written together afterwards. Even
            // an unknown code therefore sets binding 1 and cover, assembly and material 0. For
            // example, "C" with support "LC" gives binding 2, cover 1, material 9 and packaging 0.
            switch (reliure)
            {
                case "B":  //brochée
                    welnoliaTypeCouverture = 1;
                    welnoliaReliure = 1;
                    welnoliaAssemblage = 0;
                    idMateriel = 0;
                    idPackaging = 0;
                    break;
                case "7":  //à spirale
                    welnoliaTypeCouverture = 3;
                    welnoliaReliure = 1;
                    welnoliaAssemblage = 0;
                    idMateriel = 0;
                    idPackaging = 0;
                    break;
                case "C": // cousue
                    welnoliaTypeCouverture = 1;
                    welnoliaReliure = 2;
                    idMateriel = (support == "LC") ? (byte)9 : (byte)0;
                    welnoliaAssemblage = 0;
                    idPackaging = 0;
                    break;
                case "K":  // Casier a regrouper
                    welnoliaTypeCouverture = 0;
                    welnoliaReliure = 0;
                    idMateriel = 0;
                    welnoliaAssemblage = 0;
                    idPackaging = 7;
                    break;
                case "E":  // CAssette
                    welnoliaTypeCouverture = 0;
                    welnoliaReliure = 0;
                    idMateriel = 0;
                    welnoliaAssemblage = 0;
                    idPackaging = 2;
                    break;
                case "D":  // Duo 
                    welnoliaTypeCouverture = 0;
                    welnoliaReliure = 0;
                    idMateriel = 0;
                    welnoliaAssemblage = 0;
                    idPackaging = 0;
                    break;
                case "F": //feuilets : mettre là même chose que "Plaquette d’affiches" au dessous
                    welnoliaTypeCouverture = 0;
                    welnoliaReliure = 0;
                    idMateriel = 0;
                    welnoliaAssemblage = 0;
                    idPackaging = 0;
                    break;
                case "L":  // Liasse deramette
                    welnoliaTypeCouverture = 1;
                    welnoliaReliure = 7;
                    idMateriel = 0;
                    welnoliaAssemblage = 0;
                    idPackaging = 0;
                    break;
                case "P":  // Liasse
                    welnoliaTypeCouverture = 1;
                    welnoliaReliure = 1;
                    welnoliaAssemblage = 0;
                    idMateriel = 0;
                    idPackaging = 0;
                    break;
                case "Q":  // Pour tout type de fabrication hors des autres caracteres
                    welnoliaTypeCouverture = 1;
                    welnoliaReliure = 1;
                    welnoliaAssemblage = 0;
                    idMateriel = 0;
                    idPackaging = 0;
                    break;
                case "R":  // Rabans
                    welnoliaTypeCouverture = 1;
                    welnoliaReliure = 11;
                    welnoliaAssemblage = 0;
                    idMateriel = 0;
                    idPackaging = 0;
                    break;
                case "M":  // Roule en spiral
                    welnoliaTypeCouverture = 1;
                    welnoliaReliure = 7;
                    welnoliaAssemblage = 0;
                    idMateriel = 0;
                    idPackaging = 0;
                    break;
                case "8":  // Tubes
                    welnoliaTypeCouverture = 3;
                    welnoliaReliure = 11;
                    welnoliaAssemblage = 0;
                    idMateriel = 0;
                    idPackaging = 0;
                    break;
                case "*":  // Format accordéon
                    // The support must be non-null in this case; LivreDataFromXml passes an empty
                    // string when the attribute is missing. A support starting with N or A gives
                    // packaging 8. LB gives cover 3 with material 8, and LT gives cover 3 with
                    // material 11. Any other support keeps the starting values.
                    if (support.StartsWith("N") || support.StartsWith("A"))
                    {
                        welnoliaTypeCouverture = 0;
                        welnoliaReliure = 0;
                        welnoliaAssemblage = 0;
                        idMateriel = 0;
                        idPackaging = 8;
                    }
                    else if (support == "LB")
                    {
                        welnoliaTypeCouverture = 3;
                        welnoliaReliure = 0;
                        welnoliaAssemblage = 0;
                        idMateriel = 8;
                        idPackaging = 0;
                    }
                    else if (support == "LT")
                    {
                        welnoliaTypeCouverture = 3;
                        welnoliaReliure = 0;
                        welnoliaAssemblage = 0;
                        idMateriel = 11;
                        idPackaging = 0;
                    } //si on a rien on laisse les valeurs par défaut
                    break;
                case "H":  // Piqué en côté
                    // Only supports LP and LYM change anything here: cover 1, binding 0 and
                    // packaging 1. Other supports keep the starting values, including binding 1
                    // and the existing packaging.
                    if (support == "LP" || support == "LYM")
                    {
                        welnoliaTypeCouverture = 1;
                        welnoliaReliure = 0;
                        welnoliaAssemblage = 0;
                        idMateriel = 0;
                        idPackaging = 1;
                    }
                    // Pour tous les autres cas, je laisse les valeurs par défaut
                    break;
                case "G":  // Globe
                    welnoliaTypeCouverture = 0;
                    welnoliaReliure = 0;
                    welnoliaAssemblage = 0;
                    idMateriel = 0;
                    idPackaging = 5;
                    break;
                case "S":  // Sans couverture
                    welnoliaTypeCouverture = 1;
                    welnoliaReliure = 3;
                    welnoliaAssemblage = 0;
                    idMateriel = 0;
                    idPackaging = 0;
                    break;
                default: //type par defaut, ne pas le changer
                    break;
            }

            // Written unconditionally, these assignments replace whatever the defaults had put in
            // these fields.
            rv.IdReliure = welnoliaReliure;
            rv.IdAssemblage = welnoliaAssemblage;
            rv.IdTypeCouverture = welnoliaTypeCouverture;
            rv.IdMateriel = idMateriel;
            rv.Packaging.IdTypePackaging = idPackaging;
        }
        

        /// <summary>
        /// The audio and video readers both return the support-based profile, with the CodeSon
        /// attribute text copied into DureeTexte. DureeTexte is empty when that attribute is
        /// absent.
        /// </summary>
        private static DescriptionPhysiqueData.PDD_SurSupportPhysique AudioDataFromXml(XElement xml)
        {
            if (xml.Name.ToString() != Element_Audio) throw new InvalidOperationException();

            return new DescriptionPhysiqueData.PDD_SurSupportPhysique
            {
                DureeTexte = GetAttributeValueOrEmpty(xml, Attr_CodeSon)
            };
        }

        private static DescriptionPhysiqueData.PDD_SurSupportPhysique VideoDataFromXml(XElement xml)
        {
            if (xml.Name.ToString() != Element_Video) throw new InvalidOperationException();

            return new DescriptionPhysiqueData.PDD_SurSupportPhysique
            {
                DureeTexte = GetAttributeValueOrEmpty(xml, Attr_CodeSon)
            };
        }

        /// <summary>
        /// Returns true only when the attribute exists and parses as an Int32. On false the out
        /// value is 0, and callers leave their fields untouched.
        /// </summary>
        private static bool GetAttributeValue(XElement element, string attributeName, out Int32 i)
        {
            XAttribute attribute = element.Attribute(attributeName);
            if (attribute != null && Int32.TryParse(attribute.Value, out i)) {
                return true;
            }

            i = default(Int32);
            return false;
        }

        /// <summary>
        /// Returns 0 when the attribute is absent, empty or not an integer, and the parsed value
        /// otherwise.
        /// </summary>
        private static int GetAttributeValueOr0(XElement element, string attributeName)
        {
            XAttribute attribute = element.Attribute(attributeName);
            if (attribute == null)
                return 0;

            string s = attribute.Value;
            if (s.Length == 0)
                return 0;

            int result;
            if(int.TryParse(s, out result))
                return result;
            return 0;
        }

        /// <summary>
        /// A missing attribute gives an empty string, never null, which lets ConvertionReliure
        /// compare the support and call StartsWith on it safely when the attribute is absent.
        /// </summary>
        private static string GetAttributeValueOrEmpty(XElement element, string attributeName)
        {
            XAttribute attribute = element.Attribute(attributeName);
            if(attribute == null)
                return string.Empty;

            return attribute.Value;
        }
    }
}
