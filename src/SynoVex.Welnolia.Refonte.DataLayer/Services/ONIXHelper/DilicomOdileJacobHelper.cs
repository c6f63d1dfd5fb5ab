/*
 * Maps one supplier's ONIX 3.0 feed into the import model, reading the file header, each product,
 * its titles and contributors, its markets and prices, and its accessibility features.
 * LoadONIXFichierInfo resolves the distributor once per file from the fixed distributor code, and
 * LoadONIX later copies the resulting IdDistributeur and SenderName into every product's ONIXData.
 * LoadONIX builds the product by calling LoadONIXProductInfo, LoadTitreAuteurs and
 * GetFeuilletageLinks, then queries the access label tables through BuildONIXDATA.
 * ValidateMouvement and TestCompletude judge the results: the first flags a movement with no
 * digital EAN, the second returns a numeric completeness code.
 */
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    /// <summary>
    /// Intégrateur de messages ONIX des données envoyées par Odile Jacob, centralisées par Dilicom.
    /// </summary>
    public class DilicomOdileJacobHelper : ONIXHelper
    {
        /// <summary>
        /// Fixed distributor code: used as the lookup key for the commercial department in
        /// LoadONIXFichierInfo and copied as CodeDistributeur into every ONIXData built by
        /// LoadONIX.
        /// </summary>
        private const string codeDistributeur = "3019008115101";

        /// <summary>
        /// Charge les informations provenant du bloc "Header" d'un message ONIX
        /// </summary>
        /// <param name="onix">Element XML du message ONIX</param>
        /// <param name="rdc">DataContext LINQ</param>
        /// <returns>Objet père des usages construit depuis le message ONIX.</returns>
        public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
        {
            ONIXFichierInfo onixFichierInfo = new ONIXFichierInfo();
            onixFichierInfo.ONIX = onix;
            // SingleOrDefault yields null when no department carries this code and throws when
            // more than one does, so the code must stay unique in the table.
            Societe_DepartementCommercial distributeur = rdc.Societe_DepartementCommercial.SingleOrDefault(dc => dc.CnufDistributeur == codeDistributeur);
            // A missing distributor only records an error text; the info object is still filled
            // and returned, with a null IdDistributeur.
            if (distributeur == null)
            {
                onixFichierInfo.Error = "Pas d'identifiant distributeur valide";
            }
            onixFichierInfo.IdDistributeur = distributeur?.IdActeurJuridique;
            // Only a sender identifier of type 06 is read; any other type leaves an empty string.
            onixFichierInfo.SenderIdentifier = (string)onix.XPathSelectElement("Header/Sender/SenderIdentifier[SenderIDType='06']/IDValue") ?? string.Empty;
            onixFichierInfo.SenderName = (string)onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;
            onixFichierInfo.ContactName = string.Empty;
            onixFichierInfo.EmailAddress = string.Empty;

            string strSentDateTime = (string)onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;
            DateTime sentDateTime;
            // The format demands the compact form yyyyMMddTHHmmZ with literal T and Z; the Z is
            // matched as text, so no time zone conversion happens. A value with seconds or
            // separators fails and SentDateTime is left at its default.
            if (!string.IsNullOrEmpty(strSentDateTime) && DateTime.TryParseExact(strSentDateTime, "yyyyMMdd'T'HHmm'Z'",
                System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out sentDateTime))
            {
                onixFichierInfo.SentDateTime = sentDateTime;
            }
            return onixFichierInfo;
        }

        /// <summary>
        /// Charge les informations d'un ONIXProduct depuis un product XML
        /// </summary>
        /// <param name="xProduct"></param>
        /// <param name="code2IdFormatFichierDictionary"></param>
        /// <returns></returns>
        public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
        {
            ONIXProductInfo productInfo = new ONIXProductInfo();

            // The digital EAN is the type 03 identifier, falling back to the type 15 identifier
            // when the first is absent or empty.
            productInfo.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
            if (string.IsNullOrEmpty(productInfo.EANNumerique)) productInfo.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;

            // The paper EAN comes from the related product with relation code 13, with the same 03
            // then 15 fallback.
            productInfo.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
            if (string.IsNullOrEmpty(productInfo.EANPapier)) productInfo.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;

            // Values longer than 13 characters are cut to 13. For the digital EAN, hyphens are
            // removed first, so a hyphenated 17-character value keeps its 13 digits; the paper EAN
            // is only truncated. Substring throws if removing hyphens leaves fewer than 13
            // characters.
            if (productInfo.EANNumerique.Length > 13) productInfo.EANNumerique = productInfo.EANNumerique.Replace("-", "").Substring(0, 13);
            if (productInfo.EANPapier.Length > 13) productInfo.EANPapier = productInfo.EANPapier.Substring(0, 13);

            productInfo.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;
            productInfo.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName") ?? string.Empty;
            XElement xDescriptiveDetail = xProduct.Element("DescriptiveDetail");
            // Without a DescriptiveDetail block, IdCategorie and IdFormatFichier keep their
            // defaults, which TestCompletude reads.
            if (xDescriptiveDetail != null)
            {
                productInfo.IdCategorie = Conversion.Liste150_Categories((string)xDescriptiveDetail.XPathSelectElement("ProductForm") ?? string.Empty);
                // Every ProductFormDetail value is passed together with the category just
                // computed, so the format lookup depends on IdCategorie being set first.
                productInfo.IdFormatFichier = Conversion.Liste175((from ProductFormDetail in xDescriptiveDetail.XPathSelectElements("ProductFormDetail")
                                                                  select (string)ProductFormDetail).ToList<string>(),
                                                                  code2IdFormatFichierDictionary, productInfo.IdCategorie);
            }


            productInfo.NonVisible = false;  //toujours à false car Dilicom intègre ses nouveaux titres en visible au premier message
            productInfo.PNB = false;

            byte notificationType;
            // A missing element parses as "0"; a non-numeric value or one above 255 also makes
            // TryParse fail, so NotificationType is 0 in all these cases.
            byte.TryParse((string)xProduct.Element("NotificationType") ?? "0", out notificationType);
            productInfo.NotificationType = notificationType;


            return productInfo;
        }

        /// <summary>
        /// Valide les messages de mouvements ONIX. Les message ON sont forcés à OFF si les EAN numérique sont vides
        /// </summary>
        /// <param name="mouvement"></param>
        /// <param name="productInfo"></param>
        /// <returns></returns>
        public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
        {
            // Only the digital EAN is checked: an empty one marks the movement Invalide and
            // returns false, while productInfo is not consulted.
            if (string.IsNullOrEmpty(mouvement.EANNumerique))
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }
            return true;
        }

        public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
        {
            // Returns null rather than an empty list; no sub-product references are read for this
            // source.
            return null;
        }

        public override List<string> GetFeuilletageLinks(XElement xProduct)
        {
            // The result is empty when there is no CollateralDetail; otherwise it always has two
            // entries, type 15 at index 0 and type 16 at index 1, and either may be an empty
            // string.
            List<string> feuilletageLinks = new List<string>();

            XElement xCollateralDetail = xProduct.Element("CollateralDetail");
            if (xCollateralDetail != null)
            {
                // Odile Jacob ne transmet pas de feuilletage web
                feuilletageLinks.Add((string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink") ?? string.Empty);

                // Les fichiers PDF seront stockés au niveau de la modalité numérique.
                feuilletageLinks.Add((string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='16']/ResourceVersion/ResourceLink") ?? string.Empty);
            }

            return feuilletageLinks;
        }


        /// <summary>
        /// Charge les informations concernant les objets père, de niveau pour Odile Jacob du produit.
        /// </summary>
        /// <param name="mouvement">Mouvement contenant le produit xml</param>
        /// <param name="sousProducts">Mouvements des sous-produits</param>
        /// <param name="fichier">Fichier ONIX d'origine</param>
        /// <param name="code2IdFormatFichierDictionary">Dictionnaire format/identifiant des formats de fichiers actuellement présents en base </param>
        /// <param name="code2IdLocaliteDictionary">Dictionnaire pays/langue pour trouver les identifiants de pays selon leur nom</param>
        /// <param name="code2IdDeviceDictionary">Dictionnaire des identifiants de devise disponibles en base</param>
        /// <param name="rdc">DataContext LINQ</param>
        /// <returns>Objet père des usages construit depuis le message ONIX.</returns>
        public override ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement,
            List<ImportsFichiers_FichierONIXMouvement> sousProducts, ImportsFichiers_FichierONIX fichier,
            Dictionary<string, short> code2IdFormatFichierDictionary, Dictionary<string, int> code2IdLocaliteDictionary, Dictionary<string, int> code2IdDeviceDictionary,
            RefonteDataContext rdc)
        {
            ONIXData data = new ONIXData();

            // XML2 must hold the product element; every value below is read from it.
            XElement xProduct = mouvement.XML2;

            data.ProductInfo = LoadONIXProductInfo(xProduct, code2IdFormatFichierDictionary);
            data.TitreAuteurs = LoadTitreAuteurs(xProduct);

            // IdDistributeur and the platform name come from the file loaded by
            // LoadONIXFichierInfo, so that step must have run before products are loaded.
            data.IdDistributeur = fichier.IdDistributeur;
            data.CodeDistributeur = codeDistributeur;
            data.Plateforme = fichier.SenderName;


            data.ISBN13 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            data.ISBN10 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;
            XElement xDescriptiveDetail = xProduct.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            XElement xCollateralDetail = xProduct.Element("CollateralDetail");
            if (xCollateralDetail != null)
            {
                // Only a resource of content type 01 with mode 03 is taken as the cover image;
                // with no CollateralDetail, ImageLink is left unset.
                string image = (string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion/ResourceLink") ?? string.Empty;
                data.ImageLink = image;
            }
            data.CouverturePourPapier = true;
            data.FeuilletageLink = GetFeuilletageLinks(xProduct);

            // The ?? binds tighter than ?:, so a missing CollateralDetail gives an empty summary
            // and a missing text node also gives an empty string.
            data.Résumé = xCollateralDetail == null ? string.Empty : (string)xCollateralDetail.XPathSelectElement("TextContent[TextType='03']/Text") ?? string.Empty;
            data.MentionEdition = string.Empty;

            // Weight is read only from an Extent of type 22 with unit 19.
            // Anything else gives 0.
            string strWeight = (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22' and ExtentUnit='19']/ExtentValue") ?? string.Empty;
            decimal weight;
            // Parsed with en-us Currency rules, so "1,250.5" reads as 1250.5; a failed parse
            // leaves 0.
            decimal.TryParse(
                strWeight, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                out weight);
            data.Poids = weight;
            data.Pagination = (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue") ?? string.Empty;

            data.Description = (string)xDescriptiveDetail.XPathSelectElement("ProductFormDescription") ?? string.Empty;
            data.Protection = Conversion.Liste144((string)xDescriptiveDetail.Element("EpubTechnicalProtection") ?? string.Empty);
            data.Usages = new List<ONIXData.ONIXUsageData>();

            // One usage entry per EpubUsageConstraint, each mapping its usage type and status
            // through the code list conversions.
            foreach (XElement xEpubUsageConstraint in xDescriptiveDetail.XPathSelectElements("EpubUsageConstraint"))
            {
                ONIXData.ONIXUsageData usageData = new ONIXData.ONIXUsageData();
                data.Usages.Add(usageData);

                usageData.Utilisation = Conversion.Liste145((string)xEpubUsageConstraint.Element("EpubUsageType") ?? string.Empty);
                usageData.Limitation = Conversion.Liste146((string)xEpubUsageConstraint.Element("EpubUsageStatus") ?? string.Empty);
            }

            foreach (XElement xProductSupply in xProduct.Elements("ProductSupply"))
            {
                // Keeps the first non-empty name of a supplier with role 01; later ProductSupply
                // blocks are only read when earlier ones gave an empty name.
                if (string.IsNullOrEmpty(data.Distributeur))
                {
                    data.Distributeur = (string)xProductSupply.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='01']/SupplierName") ?? string.Empty;
                }

                // Only prices of type 42 create markets, one market per resolved country for each
                // such price.
                foreach (XElement xPrice in xProductSupply.XPathSelectElements("SupplyDetail/Price[PriceType='42']"))
                {
                    List<int> pays = new List<int>();
                    string strRegionsIncluded = (string)xProductSupply.XPathSelectElement("SupplyDetail/Price/Territory/RegionsIncluded") ?? string.Empty;

                    // A WORLD region gives a single market with a fixed country id.
                    if (strRegionsIncluded == "WORLD") // un seul prix pour le monde
                        pays.Add(74);
                    else
                    {
                        // The region is mapped first; the space-separated country list is read
                        // only when the region maps to nothing. For "FR BE CH" each code that
                        // resolves adds its own market, all with the same price, and unknown codes
                        // are skipped.
                        int? idPays = Conversion.Pays(strRegionsIncluded, code2IdLocaliteDictionary);
                        if (idPays != null)
                            pays.Add((int)idPays);

                        if (pays.Count == 0)
                        {
                            string strCountriesIncluded = (string)xProductSupply.XPathSelectElement("SupplyDetail/Price/Territory/CountriesIncluded") ?? string.Empty;
                            foreach (string strPays in strCountriesIncluded.Split(' '))
                            {
                                idPays = Conversion.Pays(strPays, code2IdLocaliteDictionary);
                                if (idPays != null)
                                    pays.Add((int)idPays);
                            }
                        }
                    }

                    foreach (int p in pays)
                    {
                        ONIXData.ONIXMarcheData marcheData = new ONIXData.ONIXMarcheData();
                        marcheData.IdPays = p;
                        marcheData.IdDevise = Conversion.Liste96_Devises((string)xPrice.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary);
                        marcheData.DateParution = Conversion.DateCourte((string)xProduct.XPathSelectElement("PublishingDetail/PublishingDate[PublishingDateRole='01']/Date"));

                        // The availability code goes through the conversion with false as its
                        // flag; a null result leaves IdDisponibilite null, which TestCompletude
                        // reports as code 5.
                        marcheData.IdDisponibilite = Conversion.Liste54_65_Dispo((string)xProductSupply.XPathSelectElement("SupplyDetail/ProductAvailability"), false)?.GetId();

                        ONIXData.ONIXPrixData prixData = new ONIXData.ONIXPrixData(); //Prix Welnolia
                        prixData.IdTypePrix = Constants.Enregistrement.TypePrix.IdPrixVente; //Net Editeur

                        // A missing amount becomes "0" and an unparsable one also ends as 0, which
                        // TestCompletude reports as code 6.
                        string strPrice = (string)xPrice.XPathSelectElement("PriceAmount") ?? "0";
                        decimal deced;
                        decimal.TryParse(
                            strPrice, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                            out deced);
                        prixData.PrixTTC = deced;

                        // The tax rate follows the same en-us parsing, so a missing or bad rate
                        // gives a TVA of 0.
                        string strTaxRatePercent = (string)xPrice.XPathSelectElement("Tax/TaxRatePercent") ?? "0";
                        decimal tva;
                        decimal.TryParse(
                            strTaxRatePercent, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                            out tva);
                        prixData.TVA = tva;

                        string datePrixStart = (string)xPrice.XPathSelectElement("PriceDate[PriceDateRole='14']/Date") ?? null;
                        DateTime datePrixDebut = DateTime.MinValue;
                        // Role 14 is read as yyyyMMdd first, then with culture-dependent parsing;
                        // an absent or unreadable date stays MinValue and is stored as null.
                        if (!string.IsNullOrEmpty(datePrixStart))
                        {
                            if (!DateTime.TryParseExact(datePrixStart, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out datePrixDebut))
                                DateTime.TryParse(datePrixStart, out datePrixDebut);
                        }
                        prixData.PrixDateDebut = datePrixDebut == DateTime.MinValue ? null : (DateTime?)datePrixDebut;

                        string datePrixEnd = (string)xPrice.XPathSelectElement("PriceDate[PriceDateRole='15']/Date") ?? null;
                        DateTime datePrixFin = DateTime.MinValue;
                        // Role 15 follows the same two-step parsing, and MinValue again stands for
                        // no end date.
                        if (!string.IsNullOrEmpty(datePrixEnd))
                        {
                            if (!DateTime.TryParseExact(datePrixEnd, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out datePrixFin))
                                DateTime.TryParse(datePrixEnd, out datePrixFin);
                        }
                        prixData.PrixDateFin = datePrixFin == DateTime.MinValue ? null : (DateTime?)datePrixFin;

                        // Each market receives exactly one price, which is why TestCompletude can
                        // read Prix[0].
                        marcheData.Prix.Add(prixData);
                        marcheData.Url = string.Empty;
                        data.Marches.Add(marcheData);
                    }
                }
            }

            data.Accessibilites = new List<ONIXData.ONIXAccessData>();

            // les "access libelle" devant s'afficher avec un complément de libellé
            // ils ne sont pas tous livrés dans les rôles "ePUB technical protection" ou "ePUB usage constraint" mais uniquement dans "product form feature".
            // La solution est donc de lister la table "access libelle" pour trouver tous ces "access libelle"

            List<string> libellesAvecComplement = (from x in rdc.DescriptionPhysique_AccessLibelle where x.ComplementLibelle == true select x.CodeONIX).ToList();

            // Product form feature check
            foreach (XElement xProductFormFeature in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']"))
            {
                string productFormFeatureValue = (string)xProductFormFeature.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(productFormFeatureValue))
                {
                    // Features of type 09 are looked up under list key 196; a code with no label
                    // row returns null and is dropped.
                    ONIXData.ONIXAccessData a = BuildONIXDATA(rdc, "196", productFormFeatureValue);
                    if (a != null)
                    {
                        // The list holds codes from every ONIX list with ComplementLibelle set, so
                        // the match is on the code alone, whichever list it came from.
                        if (libellesAvecComplement.Contains(productFormFeatureValue))
                        { // si dans la liste des "access libelle" à convertir, on ajoute le complement de libellé
                            a.ComplementLibelle = (string)xProductFormFeature.XPathSelectElement("ProductFormFeatureDescription") ?? string.Empty;
                        }
                        data.Accessibilites.Add(a);
                    }
                }
            }

            // technoque protection
            foreach (XElement xProductFormFeature in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']"))
            {
                string productFormFeatureValue = (string)xProductFormFeature.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(productFormFeatureValue))
                {
                    // Features of type 12 are looked up under list key 143 and carry no
                    // complementary label.
                    ONIXData.ONIXAccessData a = BuildONIXDATA(rdc, "143", productFormFeatureValue);
                    if (a != null)
                    {
                        data.Accessibilites.Add(a);
                    }
                }
            }

            // contenu supplémentaire
            foreach (XElement xProductContentType in xDescriptiveDetail.XPathSelectElements("ProductContentType"))
            {
                // Each ProductContentType value is looked up under list key 81 without an
                // emptiness check; an empty or unknown value has no row and is dropped.
                ONIXData.ONIXAccessData a = BuildONIXDATA(rdc, "81", xProductContentType.Value);
                if (a != null)
                {
                    data.Accessibilites.Add(a);
                }
            }

            // True only when at least one accessibility entry exists and none has an empty code or
            // the code 08 or 09; entries 04 and 08 together give false.
            data.IsAccessible = data.Accessibilites != null && data.Accessibilites.Count > 0 && !data.Accessibilites.Any(x => string.IsNullOrEmpty(x.CodeONIX) || x.CodeONIX == "08" || x.CodeONIX == "09");

            return data;
        }

        private ONIXData.ONIXAccessData BuildONIXDATA(RefonteDataContext rdc, string listeONIX, string codeONIX)
        {
            // Returns null when no label row matches the list and code, so callers add nothing for
            // unknown codes. When rows exist, each field comes from its own query, and
            // SingleOrDefault throws if the pair matches more than one row.
            if ((from x in rdc.DescriptionPhysique_AccessLibelle
                 where x.ListeONIX == listeONIX && x.CodeONIX == codeONIX
                 select x).ToList().Count > 0)
            {
                var a = new ONIXData.ONIXAccessData();
                a.CodeONIX = codeONIX;
                a.IdGroupe = (from x in rdc.DescriptionPhysique_AccessLibelle
                              where x.ListeONIX == listeONIX && x.CodeONIX == codeONIX
                              select x.IdGroupe).SingleOrDefault();
                a.IdLibelle = (from x in rdc.DescriptionPhysique_AccessLibelle
                               where x.ListeONIX == listeONIX && x.CodeONIX == codeONIX
                               select x.Id).SingleOrDefault();
                a.Libelle = (from x in rdc.DescriptionPhysique_AccessLibelle
                             where x.ListeONIX == listeONIX && x.CodeONIX == codeONIX
                             select x.Libelle).SingleOrDefault();
                a.RangLibelle = (from x in rdc.DescriptionPhysique_AccessLibelle
                                 where x.ListeONIX == listeONIX && x.CodeONIX == codeONIX
                                 select x.Rang).SingleOrDefault();

                // The group name and rank come from the group table by IdGroupe; a missing group
                // row leaves both at their defaults.
                a.LibelleGroupe = (from x in rdc.DescriptionPhysique_AccessGroupe
                                   where x.Id == a.IdGroupe
                                   select x.LibelleGroupe).SingleOrDefault();
                a.RangGroupe = (from x in rdc.DescriptionPhysique_AccessGroupe
                                where x.Id == a.IdGroupe
                                select x.Rang).SingleOrDefault();
                return a;
            }

            return null;
        }

        /// <summary>
        /// Retourne la version ONIXCOmplete du code de test de complétude
        /// </summary>
        /// <param name="onixData"></param>
        /// <returns></returns>
        public override byte TestCompletude(ONIXData onixData)
        {
            // Checks run in a fixed order and the first failure wins: a downloadable file with no
            // format gives 8, no market gives 1, then each market in turn is checked for country
            // (2), currency (3), publication date (4), availability (5) and a zero price (6). 0
            // means complete.
            if (onixData.ProductInfo.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger && onixData.ProductInfo.IdFormatFichier == null) return 8;

            if (onixData.Marches.Count == 0) return 1;

            foreach (ONIXData.ONIXMarcheData marche in onixData.Marches)
            {
                if (marche.IdPays == null) return 2;
                if (marche.IdDevise == null) return 3;
                if (marche.DateParution == null) return 4;
                if (marche.IdDisponibilite == null) return 5;
                if (marche.Prix[0].PrixTTC == 0) return 6;
            }

            return 0;
        }

        /// <summary>
        /// Charge les informations concernant les originaux, les titres et les auteurs depuis un produit XML.
        /// </summary>
        /// <param name="xProduct">Produit XML</param>
        /// <returns>Données collectées sur les auteurs et titres.</returns>
        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            TitreAuteurs titreAuteurs = new TitreAuteurs();

            // Titre
            titreAuteurs.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty;
            // TitleText is preferred; TitleWithoutPrefix is used only when it is missing or empty.
            if (string.IsNullOrEmpty(titreAuteurs.Titre))
                titreAuteurs.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleWithoutPrefix") ?? string.Empty;

            titreAuteurs.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty;


            // Auteurs
            titreAuteurs.Auteurs = new List<Auteur>();
            foreach (XElement xContributor in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                Auteur auteur = new Auteur();

                auteur.CodeContribution = Conversion.List17CodeContribution((string)xContributor.Element("ContributorRole") ?? string.Empty);

                auteur.NomPersonne = (string)xContributor.Element("PersonNameInverted") ?? string.Empty;
                // Without PersonNameInverted, the name is built as "KeyNames, NamesBeforeKey":
                // KeyNames "Key" and NamesBeforeKey "Before" give "Key, Before", KeyNames alone
                // gives "Key", and when both are empty the name stays empty.
                if (string.IsNullOrEmpty(auteur.NomPersonne))
                {
                    string namesBeforeKey = (string)xContributor.Element("NamesBeforeKey") ?? string.Empty;
                    string keyNames = (string)xContributor.Element("KeyNames") ?? string.Empty;
                    if (!string.IsNullOrEmpty(namesBeforeKey))
                    {
                        auteur.NomPersonne = keyNames + ", " + namesBeforeKey;
                    }
                    else if (!string.IsNullOrEmpty(keyNames))
                    {
                        auteur.NomPersonne = keyNames;
                    }
                }
                auteur.NomCollectivite = (string)xContributor.Element("CorporateName") ?? string.Empty;

                titreAuteurs.Auteurs.Add(auteur);
            }
            // OrderBy is stable, so contributors with the same contribution code keep their order
            // in the message.
            titreAuteurs.Auteurs = titreAuteurs.Auteurs.OrderBy(a => a.CodeContribution).ToList();


            return titreAuteurs;
        }
    }
}
