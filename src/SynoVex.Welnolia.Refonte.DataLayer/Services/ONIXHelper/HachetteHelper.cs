/*
 * Turns an ONIX message from one fixed distributor into import data: the file header, per-product
 * identifiers, titles and contributors, markets and prices, accessibility entries and extra export
 * fields. LoadONIXFichierInfo runs once per file and looks up the distributor by a fixed code.
 * LoadONIX then runs per product element: it calls LoadONIXProductInfo, LoadTitreAuteurs and
 * GetFeuilletageLinks, and reads accessibility labels from the data context through BuildONIXDATA.
 * TestCompletude grades the resulting ONIXData. Throughout, missing XML nodes become empty
 * strings, zero or null rather than errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using System.Xml.XPath;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    public class HachetteHelper : ONIXHelper
    {
        /// <summary>
        /// The department record whose CnufDistributeur equals this value becomes the file's
        /// distributor.
        /// </summary>
        const string codeDistributeur = "3010955600100";

        /// <summary>
        /// Builds header-level info for a whole file; the returned IdDistributeur later feeds
        /// LoadONIX through fichier.IdDistributeur.
        /// </summary>
        public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
        {
            ONIXFichierInfo info = new ONIXFichierInfo();
            info.ONIX = onix;

            // SingleOrDefault gives null when no department matches and throws when more than one
            // does.
            var distributeur = rdc.Societe_DepartementCommercial.SingleOrDefault(dc => dc.CnufDistributeur == codeDistributeur);
            // A missing distributor records an error, but the header is still read and the info
            // returned, with IdDistributeur left null.
            if (distributeur == null)
                info.Error = "Pas d'identifiant distributeur valide";
            info.IdDistributeur = distributeur?.IdActeurJuridique;

            // Only the sender identifier of SenderIDType '06' is kept; a missing node gives an
            // empty string through the cast and ??.
            info.SenderIdentifier = (string)onix.XPathSelectElement("Header/Sender/SenderIdentifier[SenderIDType='06']/IDValue") ?? string.Empty;
            info.SenderName = (string)onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;
            info.ContactName = (string)onix.XPathSelectElement("Header/Sender/ContactName") ?? string.Empty;
            info.EmailAddress = (string)onix.XPathSelectElement("Header/Sender/EmailAddress") ?? string.Empty;

            string s = (string)onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;
            if (!string.IsNullOrEmpty(s))
            {
                // "yyyyMMdd'T'HHmm" is exactly 13 characters, so anything after the minutes, such
                // as seconds or a time zone, is cut off before parsing; shorter forms fail the
                // parse.
                if (s.Length > 13)
                    s = s.Substring(0, 13);
                DateTime dt = new DateTime();
                // On a parse failure SentDateTime is simply left unset.
                if (DateTime.TryParseExact(s, "yyyyMMdd'T'HHmm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                    info.SentDateTime = dt;
            }

            return info;
        }

        /// <summary>
        /// Reads identifiers, publisher, category, file format and notification type from one
        /// Product element; LoadONIX also calls it for each movement.
        /// </summary>
        public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
        {
            ONIXProductInfo info = new ONIXProductInfo();
            // The digital EAN comes from ProductIDType '03' and falls back to '15' when that is
            // missing or empty.
            info.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
            if (string.IsNullOrEmpty(info.EANNumerique))
                info.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            // ProductRelationCode is compared unquoted, so XPath compares it as a number and a
            // value of "13" matches.
            info.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode=13]/ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
            if (string.IsNullOrEmpty(info.EANPapier))
                info.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode=13]/ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;

            // Only values longer than 13 characters are cleaned: hyphens are removed, then the
            // first 13 characters are kept, e.g. "978-1-234-56789-7" becomes "9781234567897".
            if (info.EANNumerique.Length > 13)
                info.EANNumerique = info.EANNumerique.Replace("-", "").Substring(0, 13);
            if (info.EANPapier.Length > 13)
                info.EANPapier = info.EANPapier.Replace("-", "").Substring(0, 13);

            info.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;

            info.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher[PublishingRole='01']/PublisherName") ?? string.Empty;

            // Without DescriptiveDetail, IdCategorie and IdFormatFichier keep their defaults.
            XElement xDescriptiveDetail = xProduct.Element("DescriptiveDetail");
            if (xDescriptiveDetail != null)
            {
                info.IdCategorie = Conversion.Liste150_Categories((string)xDescriptiveDetail.XPathSelectElement("ProductForm") ?? string.Empty);
                // Liste175 receives every ProductFormDetail value plus the category just computed,
                // so the category must be set first.
                info.IdFormatFichier = Conversion.Liste175((from xfmt in xDescriptiveDetail.XPathSelectElements("ProductFormDetail") select (string)xfmt).ToList(),
                    code2IdFormatFichierDictionary,
                    info.IdCategorie
                    );

            }

            info.NonVisible = false;
            info.PNB = false;
            byte n = 0;
            // A missing NotificationType is read as "0", and a value that is not a byte leaves n
            // at 0.
            Byte.TryParse((string)xProduct.Element("NotificationType") ?? "0", out n);
            info.NotificationType = n;

            return info;

        }



        /// <summary>
        /// Checks only the movement's own EANNumerique; an empty one marks the movement Invalide
        /// and returns false, otherwise the movement is left unchanged.
        /// </summary>
        public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
        {
            if (string.IsNullOrEmpty(mouvement.EANNumerique))
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }


            return true;
        }

        /// <summary>
        /// Returns null rather than an empty list, so callers get no sub-product references from
        /// this helper.
        /// </summary>
        public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
        {
            return null;
        }

        /// <summary>
        /// The result is empty when CollateralDetail is absent; otherwise it holds exactly two
        /// entries, content type '15' first and then '16', with an empty string for either one that
        /// is missing.
        /// </summary>
        public override List<string> GetFeuilletageLinks(XElement xProduct)
        {
            List<string> feuilletageLinks = new List<string>();

            XElement xCollateralDetail = xProduct.Element("CollateralDetail");
            if (xCollateralDetail != null)
            {
                feuilletageLinks.Add((string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink") ?? string.Empty);
                feuilletageLinks.Add((string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='16']/ResourceVersion/ResourceLink") ?? string.Empty);
            }

            return feuilletageLinks;
        }

        /// <summary>
        /// Builds the full import record for one movement, reading the product from mouvement.XML2;
        /// the sousProducts argument is not read here.
        /// </summary>
        public override ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement, List<ImportsFichiers_FichierONIXMouvement> sousProducts, ImportsFichiers_FichierONIX fichier, Dictionary<string, short> code2IdFormatFichierDictionary, Dictionary<string, int> code2IdLocaliteDictionary, Dictionary<string, int> code2IdDeviceDictionary, RefonteDataContext rdc)
        {
            ONIXData info = new ONIXData();
            XElement onix = mouvement.XML2;

            info.ProductInfo = LoadONIXProductInfo(onix, code2IdFormatFichierDictionary);
            info.TitreAuteurs = LoadTitreAuteurs(onix);
            // The distributor fields stay empty; the file's distributor id goes into
            // IdOrigineContenu instead.
            info.IdDistributeur = null;
            info.CodeDistributeur = string.Empty;
            info.IdOrigineContenu = fichier.IdDistributeur;
            info.Plateforme = fichier.SenderName;

            info.ISBN13 = (string)onix.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            info.ISBN10 = (string)onix.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;

            // A blank DescriptiveDetail stands in for a missing one, so the XPath calls below
            // return nothing instead of failing on null.
            XElement xDescriptiveDetail = onix.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            XElement xCollateralDetail = onix.Element("CollateralDetail");

            //couverture --> couverture X la plus grande (pour le lissage)
            int lastSize = 0;
            info.ImageLink = string.Empty;
            // xCollateralDetail may be absent here and again below; a product with no
            // CollateralDetail then yields empty fields.
            foreach (XElement xLink in xCollateralDetail?.XPathSelectElements("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion") ?? Enumerable.Empty<XElement>())
            {
                // lastSize stays 0, so every version whose feature value is above 0 overwrites
                // ImageLink; the loop stops at the first such link ending in "-X.jpg", and
                // otherwise the last qualifying link wins.
                if (Int32.Parse((string)xLink.XPathSelectElement("ResourceVersionFeature[ResourceVersionFeatureType='03']/FeatureValue") ?? "0") > lastSize)
                {
                    info.ImageLink = (string)xLink.XPathSelectElement("ResourceLink") ?? string.Empty;
                    if (info.ImageLink.EndsWith("-X.jpg"))
                        break;
                }
            }

            // Set to true for every product this helper loads.
            info.CouverturePourPapier = true;

            info.FeuilletageLink = GetFeuilletageLinks(onix);

            info.Résumé = (string)xCollateralDetail?.XPathSelectElement("TextContent[TextType='03']/Text") ?? string.Empty;

            info.MentionEdition = (string)onix.XPathSelectElement("EditionStatement") ?? string.Empty;

            // ExtentType '22' is stored as Poids.
            var poids = (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentValue");
            if (poids == null)
                poids = string.Empty;
            decimal dPoids = 0;
            // Only a decimal point is allowed, in en-US form: "1.25" gives 1.25, while "1,25", a
            // signed value or a missing value leaves Poids at 0.
            Decimal.TryParse(poids, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out dPoids);
            info.Poids = dPoids;
            // Pagination prefers ExtentType '00' and falls back to '08', both only with ExtentUnit
            // '03'.
            info.Pagination = (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue") ?? string.Empty;
            if (info.Pagination == string.Empty)
                info.Pagination = (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='08' and ExtentUnit='03']/ExtentValue") ?? string.Empty;
            info.Description = (string)xDescriptiveDetail.XPathSelectElement("ProductFormDescription") ?? string.Empty;
            info.Protection = Conversion.Liste144((string)xDescriptiveDetail.Element("EpubTechnicalProtection") ?? string.Empty);

            info.Usages = new List<ONIXData.ONIXUsageData>();
            // Each EpubUsageConstraint becomes one usage entry; it is added to the list first and
            // filled in afterwards through the same reference.
            foreach (XElement xUsage in xDescriptiveDetail.XPathSelectElements("EpubUsageConstraint"))
            {
                var onixUsage = new ONIXData.ONIXUsageData();
                info.Usages.Add(onixUsage);

                onixUsage.Utilisation = Conversion.Liste145((string)xUsage.Element("EpubUsageType") ?? string.Empty);
                onixUsage.Limitation = Conversion.Liste146((string)xUsage.Element("EpubUsageStatus") ?? string.Empty);
                int quantité = 0;
                // Quantité is set only when the limit parses as an integer; otherwise it keeps its
                // default.
                if (Int32.TryParse((string)xUsage.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out quantité))
                    onixUsage.Quantité = quantité;
                onixUsage.Unité = Conversion.Liste147((string)xUsage.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
            }
            
            // Each ProductSupply yields one market, while info.Distributeur is overwritten on each
            // pass, so the last supply's supplier name remains.
            foreach (XElement xSupply in onix.Elements("ProductSupply"))
            {
                info.Distributeur = (string)xSupply.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='01']/SupplierName") ?? string.Empty;

                var marche = new DataContracts.Data.ImportONIX.ONIXData.ONIXMarcheData();
                marche.DateParution = Conversion.Liste67_55_Date((string)xSupply.XPathSelectElement("MarketPublishingDetail/MarketDate[MarketDateRole='01']/Date"));
                // The market date falls back to the product-level publishing date of role '01'
                // when the supply has no market date of role '01'.
                if (!marche.DateParution.HasValue)
                {
                    marche.DateParution = Conversion.Liste67_55_Date((string)onix.XPathSelectElement("PublishingDetail/PublishingDate[PublishingDateRole='01']/Date"));
                }
                marche.IdDisponibilite = Conversion.Liste54_65_Dispo((string)xSupply.XPathSelectElement("SupplyDetail/ProductAvailability"), false)?.GetId() ;

                // Selects the first price of type '42' with qualifier '05' or '00'; country and
                // currency are set only from this price, so without it TestCompletude reports code
                // 2.
                XElement xPrixVenteTTC = xSupply.XPathSelectElement("SupplyDetail/Price[PriceType='42' and (PriceQualifier='05' or PriceQualifier='00')]");
                if (xPrixVenteTTC != null)
                {
                    marche.IdPays = Conversion.Pays((string)xPrixVenteTTC.XPathSelectElement("Territory/CountriesIncluded"), code2IdLocaliteDictionary);
                    marche.IdDevise = Conversion.Liste96_Devises((string)xPrixVenteTTC.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary);

                    var prix = new DataContracts.Data.ImportONIX.ONIXData.ONIXPrixData();
                    prix.IdTypePrix = TypePrix.IdPrixVente;
                    string priceAmount = (string)xPrixVenteTTC.XPathSelectElement("PriceAmount");
                    if (priceAmount == null)
                        priceAmount = "0";
                    decimal prixTTC = 0;
                    // Parsed as currency in the "en" culture, so "12.99" gives 12.99; a missing
                    // amount becomes "0", and a failed parse also leaves 0.
                    Decimal.TryParse(priceAmount, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CreateSpecificCulture("en"), out prixTTC);
                    prix.PrixTTC = prixTTC;
                    prix.PrixDateDebut = Conversion.Liste67_55_Date((string)xPrixVenteTTC.XPathSelectElement("PriceDate[PriceDateRole='14']/Date"));
                    prix.PrixDateFin = Conversion.Liste67_55_Date((string)xPrixVenteTTC.XPathSelectElement("PriceDate[PriceDateRole='15']/Date"));
                    // This price is added before the qualifier-'08' price, so Prix[0], which
                    // TestCompletude checks, is this one whenever it exists.
                    marche.Prix.Add(prix);
                }

                // The qualifier-'08' price is kept with type id 3; when it is the only price, it
                // becomes Prix[0].
                XElement xPrixVenteTTCIntegral = xSupply.XPathSelectElement("SupplyDetail/Price[PriceType='42' and PriceQualifier='08']");
                if (xPrixVenteTTCIntegral != null)
                {
                    var prix = new DataContracts.Data.ImportONIX.ONIXData.ONIXPrixData();
                    prix.IdTypePrix = 3;
                    string priceAmount = (string)xPrixVenteTTCIntegral.XPathSelectElement("PriceAmount");
                    if (priceAmount == null)
                        priceAmount = "0";
                    decimal prixTTC = 0;
                    Decimal.TryParse(priceAmount, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CreateSpecificCulture("en"), out prixTTC);
                    prix.PrixTTC = prixTTC;
                    prix.PrixDateDebut = Conversion.Liste67_55_Date((string)xPrixVenteTTCIntegral.XPathSelectElement("PriceDate[PriceDateRole='14']/Date"));
                    prix.PrixDateFin = Conversion.Liste67_55_Date((string)xPrixVenteTTCIntegral.XPathSelectElement("PriceDate[PriceDateRole='15']/Date"));
                    marche.Prix.Add(prix);
                }
                marche.Url = string.Empty;
                info.Marches.Add(marche);
            }

            info.Accessibilites = new List<DataContracts.Data.ImportONIX.ONIXData.ONIXAccessData>();

            // The codes that take a complementary label are loaded once and checked for every
            // feature of type '09'.
            var listeLibellesComplementaires = (from dpal in rdc.DescriptionPhysique_AccessLibelle where dpal.ComplementLibelle == true select dpal.CodeONIX).ToList();

            // Type-'09' features are looked up in list "196"; only codes found in the complement
            // list get the feature description as ComplementLibelle.
            foreach (XElement xFeature in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']"))
            {
                string code = (string)xFeature.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(code))
                {
                    var access = BuildONIXDATA(rdc, "196", code);
                    if (access != null)
                    {
                        if (listeLibellesComplementaires.Contains(code))
                            access.ComplementLibelle = (string)xFeature.XPathSelectElement("ProductFormFeatureDescription") ?? string.Empty;
                        info.Accessibilites.Add(access);
                    }
                }

            }
            // Type-'12' features are looked up in list "143" and never get a complementary label.
            foreach (XElement xFeature in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']"))
            {
                string code = (string)xFeature.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(code))
                {
                    var access = BuildONIXDATA(rdc, "143", code);
                    if (access != null)
                    {
                        info.Accessibilites.Add(access);
                    }
                }
            }
            // Content types are looked up in list "81" using the raw element value without an
            // empty check; BuildONIXDATA returns null when no label row matches, so the entry is
            // skipped.
            foreach (XElement xContentType in xDescriptiveDetail.XPathSelectElements("ProductContentType"))
            {
                var access = BuildONIXDATA(rdc, "81", xContentType.Value);
                if (access != null)
                {
                    info.Accessibilites.Add(access);
                }
            }
            // True only when at least one entry exists and none has an empty code, "08" or "09",
            // whatever list it came from: codes ["04"] give true, while ["04","08"] or no entries
            // give false.
            info.IsAccessible = (info.Accessibilites != null && info.Accessibilites.Count > 0 && !info.Accessibilites.Any(x => string.IsNullOrEmpty(x.CodeONIX) || (x.CodeONIX == "08") || (x.CodeONIX == "09")));
            return info;
        }

        /// <summary>
        /// Returns null when no label row matches the list/code pair; otherwise it fills the entry
        /// through separate queries, and each SingleOrDefault throws if the pair matches more than
        /// one row.
        /// </summary>
        ONIXData.ONIXAccessData BuildONIXDATA(RefonteDataContext rdc, string listeONIX, string codeONIX)
        {
            if (rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).ToList().Count > 0)
            {
                var access = new ONIXData.ONIXAccessData();
                access.CodeONIX = codeONIX;
                access.IdGroupe = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.IdGroupe).SingleOrDefault();
                access.IdLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Id).SingleOrDefault();
                access.Libelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Libelle).SingleOrDefault();
                access.RangLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Rang).SingleOrDefault();
                // The group lookups use the IdGroupe assigned just above, so they must come after
                // it.
                access.LibelleGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.LibelleGroupe).SingleOrDefault();
                access.RangGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.Rang).SingleOrDefault();
                return access;
            }
            return null;
        }

        /// <summary>
        /// Returns 0 when complete; otherwise returns the first failing check's code. Markets are
        /// checked in order and fields within each market in a fixed order, e.g. a complete first
        /// market and a second one without currency give 3.
        /// </summary>
        public override byte TestCompletude(ONIXData onixData)
        {
            if (onixData.Marches.Count == 0)
            {
                return 1;
            }
            foreach (var marche in onixData.Marches)
            {
                if (marche.IdPays == null)
                {
                    return 2;
                }
                if (marche.IdDevise == null)
                {
                    return 3;
                }
                if (marche.DateParution == null)
                {
                    return 4;
                }
                if (marche.IdDisponibilite == null)
                {
                    return 5;
                }
                // Only the first price is checked; a zero amount, including one from a failed
                // parse, counts as missing.
                if (marche.Prix.Count == 0 || marche.Prix[0].PrixTTC == 0)
                {
                    return 6;
                }
            }
            return 0;
        }

        /// <summary>
        /// Takes the title and subtitle from TitleType '01' at level '01', and one author entry for
        /// each Contributor, using the inverted person name.
        /// </summary>
        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            var ta = new TitreAuteurs();
            ta.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail[TitleType='01']/TitleElement[TitleElementLevel='01']/TitleText") ?? string.Empty;
            ta.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail[TitleType='01']/TitleElement[TitleElementLevel='01']/Subtitle") ?? string.Empty;
            ta.Auteurs = new List<Auteur>();
            foreach (XElement xContributor in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                var auteur = new Auteur();
                auteur.CodeContribution = Conversion.List17CodeContribution((string)xContributor.Element("ContributorRole") ?? string.Empty);
                auteur.NomPersonne = (string)xContributor.Element("PersonNameInverted") ?? string.Empty;
                auteur.NomCollectivite = (string)xContributor.Element("CorporateName") ?? string.Empty;
                ta.Auteurs.Add(auteur);
            }
            // OrderBy is a stable sort, so contributors with the same code keep their document
            // order.
            ta.Auteurs = ta.Auteurs.OrderBy(a => a.CodeContribution).ToList();
            return ta;
        }

        /// <summary>
        /// Builds display strings for export; unlike LoadTitreAuteurs, authors here come from
        /// PersonName rather than PersonNameInverted.
        /// </summary>
        public override ExtraExportData GetExtraExportData(XElement xProduct)
        {
            ExtraExportData extra = new ExtraExportData();

            string titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail[TitleType='01']/TitleElement[TitleElementLevel='01']/TitleText") ?? string.Empty;
            string soustitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail[TitleType='01']/TitleElement[TitleElementLevel='01']/Subtitle") ?? string.Empty;
            // A subtitle is joined with " : ", e.g. "Titre" and "Suite" give "Titre : Suite".
            if (soustitre != string.Empty)
                extra.Titre = titre + " : " + soustitre;
            else
                extra.Titre = titre;

            extra.Auteurs = new List<string>();
            foreach (XElement x in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                string personName = (string)x.Element("PersonName") ?? string.Empty;
                if (personName != string.Empty)
                    extra.Auteurs.Add(personName);
            }

            extra.Series = new List<string>();
            // Series come from collections of type '10' at title level '02'; the part number is
            // appended after a space, e.g. "Saga" and "3" give "Saga 3", and a part number alone
            // gives " 3", which is still kept.
            foreach (XElement x in xProduct.XPathSelectElements("DescriptiveDetail/Collection[CollectionType='10']/TitleDetail/TitleElement[TitleElementLevel='02']"))
            {
                string titleText = (string)x.Element("TitleText") ?? string.Empty;
                string partNumber = (string)x.Element("PartNumber") ?? string.Empty;
                if (partNumber != string.Empty)
                    titleText += " " + partNumber;
                if (titleText != string.Empty)
                    extra.Series.Add(titleText);
            }

            extra.Collections = new List<string>();
            // Collections of type '11' keep only their title text, and empty titles are dropped.
            foreach (XElement x in xProduct.XPathSelectElements("DescriptiveDetail/Collection[CollectionType='11']/TitleDetail/TitleElement[TitleElementLevel='02']/TitleText"))
            {
                string titleText = (string)x ?? string.Empty;
                if (titleText != string.Empty)
                    extra.Collections.Add(titleText);
            }

            extra.Editeurs = new List<string>();
            foreach (XElement x in xProduct.XPathSelectElements("PublishingDetail/Publisher"))
            {
                // Any PublishingRole beginning with "0", such as "01" or "02", counts as a
                // publisher; a publisher without a role is skipped.
                if ((((string)x.Element("PublishingRole")) ?? string.Empty).StartsWith("0"))
                {
                    string name = (string)x.XPathSelectElement("PublisherName");
                    if (name != string.Empty)
                        extra.Editeurs.Add(name);
                }

            }

            extra.Marques = new List<string>();
            // Every non-empty imprint name becomes a brand entry, in document order.
            foreach (XElement x in xProduct.XPathSelectElements("PublishingDetail/Imprint/ImprintName"))
            {
                string name = (string)x ?? string.Empty;
                if (name != string.Empty)
                    extra.Marques.Add(name);
            }

            // Gives null when CollateralDetail is absent.
            var x2 = xProduct.Element("CollateralDetail")?.XPathSelectElement("TextContent[TextType='03']/Text");
            extra.Argumentaire = x2 == null ? string.Empty : x2.Value;

            return extra;

        }

    }
}
