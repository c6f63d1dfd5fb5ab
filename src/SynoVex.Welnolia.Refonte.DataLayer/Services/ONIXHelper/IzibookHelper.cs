/*
 * Specialises the ONIX import base class for one distributor's feed. LoadONIXFichierInfo reads the
 * message header, and LoadONIXProductInfo pulls identifiers, category and file format from each
 * Product element. ValidateMouvement and GetSousProductsReference decide whether a stored movement
 * goes on and which part records it groups. LoadONIX then rebuilds the full ONIXData from the
 * movement's XML2, reusing LoadONIXProductInfo, LoadTitreAuteurs and GetFeuilletageLinks, and
 * resolving accessibility codes through the DescriptionPhysique tables of the data context.
 * TestCompletude checks that data and returns the first rejection reason it meets; missing text
 * nodes are read as empty strings throughout.
 */
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    /// <summary>
    /// Spécificités des flux ONIX d'Izibook
    /// </summary>
    public class IzibookHelper : ONIXHelper
    {
        /// <summary>
        /// Prépare les informations techniques des messages sous forme d'objet ONIXFichierInfo en vue d'un enregistrement en base
        /// </summary>
        /// <param name="onix">Le message à traiter sous format Xml standard</param>
        /// <param name="rdc">Le DataContext en cours</param>
        /// <returns>Les informations techniques issues du message</returns>
        public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
        {
            // Only the sender name and the sent date come from the header. The sender identifier,
            // contact and email are left empty, and the distributor is fixed to one constant, so
            // every file read here is attributed to that organisation.
            ONIXFichierInfo info = new ONIXFichierInfo();

            info.ONIX = onix;
            info.SenderIdentifier = string.Empty;
            info.IdDistributeur = Organisations.Izibook;
            info.SenderName = (string)onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;
            info.ContactName = string.Empty;
            info.EmailAddress = string.Empty;
            // SentDateTime is set only when the header value is exactly eight digits in yyyyMMdd
            // form under the invariant culture. A value with a time part or separators fails
            // TryParseExact and leaves the property unset.
            string sentDate = (string)onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;
            if (!string.IsNullOrEmpty(sentDate))
            {
                DateTime dt;
                if (DateTime.TryParseExact(sentDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                {
                    info.SentDateTime = dt;
                }
            }

            return info;
        }

        /// <summary>
        /// Prépare les informations techniques sur un produit ONIX sous forme d'objet ONIXProductInfo en vue d'un enregistrement en base
        /// </summary>
        /// <param name="xProduct">Le produit ONIX à traiter</param>
        /// <param name="code2IdFormatFichierDictionary">Le dictionnaire de correspondance entre codes ONIX et type de fichier dans la base</param>
        /// <returns>Les informations techniques du produit</returns>
        public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
        {
            ONIXProductInfo info = new ONIXProductInfo();
            // The digital EAN is the product's type-03 identifier. The paper EAN is the type-03
            // identifier of the related product whose relation code is 13; each is an empty string
            // when absent.
            info.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
            info.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;

            // Only values longer than 13 characters are normalised: hyphens are removed and the
            // first 13 characters are kept. For example, "978-2-1234-5678-9" (17 characters)
            // becomes "9782123456789", while a 13-character hyphenated value is left as it is.
            if (info.EANNumerique.Length > 13)
            {
                info.EANNumerique = info.EANNumerique.Replace("-", string.Empty);
                info.EANNumerique = info.EANNumerique.Substring(0, 13);
            }
            if (info.EANPapier.Length > 13)
            {
                info.EANPapier = info.EANPapier.Replace("-", string.Empty);
                info.EANPapier = info.EANPapier.Substring(0, 13);
            }

            info.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;
            info.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName") ?? string.Empty;
            // Category and file format are filled only when DescriptiveDetail exists. Otherwise
            // IdCategorie stays without a value, which ValidateMouvement then treats as invalid.
            XElement descriptiveElement = xProduct.Element("DescriptiveDetail");
            if (descriptiveElement != null)
            {
                info.IdCategorie = Conversion.Liste150_Categories((string)descriptiveElement.XPathSelectElement("ProductForm") ?? string.Empty);
                // The format is derived from the ProductFormDetail codes of every ProductPart
                // together, mapped through the dictionary and the category just computed, so the
                // category must be set first.
                info.IdFormatFichier = Conversion.Liste175(descriptiveElement.XPathSelectElements("ProductPart/ProductFormDetail").Select(x => (string)x).ToList(), code2IdFormatFichierDictionary, info.IdCategorie);
            }

            // A publishing status of "09" hides the product; any other value or a missing status
            // leaves it visible, and PNB is always false for this feed.
            info.NonVisible = (string)xProduct.XPathSelectElement("PublishingDetail/PublishingStatus") == "09";
            info.PNB = false;

            // A missing or unparsable NotificationType gives 0, because byte.TryParse sets its
            // output to 0 on failure; for example "300" overflows a byte and also yields 0.
            byte notificationType = 0;
            byte.TryParse((string)xProduct.Element("NotificationType") ?? "0", out notificationType);
            info.NotificationType = notificationType;

            return info;
        }
        /// <summary>
        /// Identifie l'état de validation d'un mouvement à partir de ses informations techniques
        /// et met à jour le mouvement si nécessaire
        /// </summary>
        /// <param name="mouvement">Le mouvement à considérer</param>
        /// <param name="productInfo">Les informations techniques du mouvement</param>
        /// <returns>Vrai si le mouvement est validé</returns>
        public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
        {
            // The checks run in a fixed order: empty digital EAN on the movement, a type-01
            // reference starting with "R", then no category. Each failure marks the movement
            // Invalide and returns false.
            if (string.IsNullOrEmpty(mouvement.EANNumerique))
            {
                mouvement.IdEtat = FichierONIXEtatMouvement.Invalide;
                return false;
            }

            XElement xProduct = mouvement.XML2;

            string reference = (string)xProduct.XPathSelectElement(@"ProductIdentifier[ProductIDType='01']/IDValue") ?? string.Empty; ;

            if (reference.StartsWith("R"))
            {
                mouvement.IdEtat = FichierONIXEtatMouvement.Invalide;
                return false;
            }

            if (!productInfo.IdCategorie.HasValue)
            {
                mouvement.IdEtat = FichierONIXEtatMouvement.Invalide;
                return false;
            }

            // The imprint test runs last, so a movement already rejected above is never marked
            // WhiteList. The name is lower-cased before the substring test, so case does not
            // matter.
            string imprint = (string)xProduct.XPathSelectElement("PublishingDetail/Imprint/ImprintName") ?? string.Empty;

            if (imprint.ToLower().Contains("harmattan"))
            {
                // WhiteList movements also return false, so they are not treated as validated even
                // though their state is not Invalide.
                mouvement.IdEtat = FichierONIXEtatMouvement.WhiteList;    //La qualification de ces enregistrements réduit à ISBN, date de parution et distributeur
                return false;
            }

            // Only here does the method return true, and IdEtat is left untouched.
            return true;
        }

        /// <summary>
        /// Extrait les mouvements sous-produits d'un mouvement à partir de son XML
        /// </summary>
        /// <param name="mouvement">Le mouvement à considérer</param>
        /// <returns>Les mouvements "sous-produits"</returns>
        public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
        {
            // When XML2 has no DescriptiveDetail, the private overload receives null and returns
            // null.
            XElement xDescriptiveDetail = mouvement.XML2.Element("DescriptiveDetail");
            return GetSousProductsReference(xDescriptiveDetail);
        }

        private List<string> GetSousProductsReference(XElement xDescriptiveDetail)
        {
            List<string> returnValue = null;

            if (xDescriptiveDetail != null)
            {
                // Each ProductPart yields its type-01 identifier, or "??" when absent, prefixed
                // with a constant string.
                returnValue = xDescriptiveDetail.Elements("ProductPart")
                    .Select(xDetail => (string)xDetail.XPathSelectElement("ProductIdentifier[ProductIDType='01']/IDValue") ?? "??")
                    .Select(s => "portail.izibook.com-" + s).ToList();
            }

            // The list is returned only when there are at least two parts. With one ProductPart
            // the product counts as having no sub-products: one part gives null, three parts give
            // a list of three.
            return returnValue != null && returnValue.Count > 1 ? returnValue : null;
        }
        /// <summary>
        /// Retourne les liens vers le feuilletage
        /// </summary>
        /// <param name="xProduct">Le produit ONIX à traiter</param>
        /// <returns>Les liens de feuilletage</returns>
        public override List<string> GetFeuilletageLinks(XElement xProduct)
        {
            // Without CollateralDetail the list is empty. Otherwise it always holds two entries in
            // a fixed order, content type 15 then 16, each an empty string when missing, so
            // callers can rely on their positions.
            List<string> returnValue = new List<string>();
            XElement collateralDetail = xProduct.Element("CollateralDetail");
            if (collateralDetail != null)
            {
                returnValue.Add((string)collateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink") ?? string.Empty);
                returnValue.Add((string)collateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='16']/ResourceVersion/ResourceLink") ?? string.Empty);
            }

            return returnValue;
        }

        /// <summary>
        /// Charge les informations utiles d'un mouvement sous forme d'objet ONIXData à partir des informations stockées en base
        /// </summary>
        /// <param name="mouvement">Le mouvement à traiter</param>
        /// <param name="sousProducts">Les mouvements liés contenus dans ce mouvement</param>
        /// <param name="fichier">Le fichier d'origine</param>
        /// <param name="code2IdFormatFichierDictionary">Dictionnaire code ONIX vers type de fichier</param>
        /// <param name="code2IdLocaliteDictionary">Dictionnaire code ONIX vers localités</param>
        /// <param name="code2IdDeviceDictionary">Dictionnaire code ONIX vers devises</param>
        /// <param name="rdc">Le DataContext en cours</param>
        /// <returns>Les informations utiles du mouvement</returns>
        public override ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement, List<ImportsFichiers_FichierONIXMouvement> sousProducts, ImportsFichiers_FichierONIX fichier,
            Dictionary<string, short> code2IdFormatFichierDictionary, Dictionary<string, int> code2IdLocaliteDictionary, Dictionary<string, int> code2IdDeviceDictionary,  RefonteDataContext rdc)
        {
            ONIXData data = new ONIXData();

            XElement product = mouvement.XML2;

            // Product info is recomputed from the stored XML2 with the same method used at import,
            // so both steps read identical values.
            data.ProductInfo = LoadONIXProductInfo(product, code2IdFormatFichierDictionary);
            data.TitreAuteurs = LoadTitreAuteurs(product);

            // Distributor, code and platform come from the stored file record, not from the
            // product XML.
            data.IdDistributeur = fichier.IdDistributeur;
            data.CodeDistributeur = fichier.SenderIdentifier;
            data.Plateforme = fichier.SenderName;

            data.ISBN13 = (string)product.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            data.ISBN10 = (string)product.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;

            // Substituting an empty DescriptiveDetail lets every later query on it simply find
            // nothing instead of failing on null.
            XElement descriptiveElement = product.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            XElement collateralDetail = product.Element("CollateralDetail");

            // CollateralDetail may be missing, as handled in GetFeuilletageLinks, so its fields
            // are then left empty.
            data.ImageLink = (string)collateralDetail?.XPathSelectElement("SupportingResource[ResourceContentType='01']/ResourceVersion[ResourceForm='02']/ResourceLink") ?? string.Empty;
            data.CouverturePourPapier = true;

            data.FeuilletageLink = GetFeuilletageLinks(product);
            data.Résumé = (string)collateralDetail?.XPathSelectElement("TextContent[TextType='03']/Text") ?? string.Empty;

            data.MentionEdition = string.Empty;
            // An edition mention is written only when EditionNumber parses and exceeds 1. For
            // example, "3" gives "3e édition", while "1", a missing value or a non-numeric value
            // leave it empty.
            int edition = 0;
            if (int.TryParse((string)product.XPathSelectElement("DescriptiveDetail/EditionNumber") ?? "0", out edition) && edition > 1)
            {
                data.MentionEdition = string.Format("{0}e édition", edition);
            }

            // Weight comes from the type-22 extent, with "0" as the value and an empty unit when
            // either node is missing; Conversion.Poids combines the two.
            data.Poids = Conversion.Poids((string)descriptiveElement.XPathSelectElement("Extent[ExtentType='22']/ExtentValue") ?? "0",
                (string)descriptiveElement.XPathSelectElement("Extent[ExtentType='22']/ExtentUnit") ?? string.Empty);

            // En page dans la doc, mais c'est le nb de signes sur Izibook
            data.Pagination = (string)descriptiveElement.XPathSelectElement("Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue") ?? string.Empty;
            data.Description = (string)descriptiveElement.XPathSelectElement("ProductFormDescription") ?? string.Empty;
            data.Protection = Conversion.Liste144((string)descriptiveElement.Element("EpubTechnicalProtection") ?? string.Empty);

            // Each EpubUsageConstraint becomes one usage, added to the list before it is filled.
            // Quantité is set only when the limit quantity parses as an integer.
            data.Usages = new List<ONIXData.ONIXUsageData>();
            foreach (XElement epubUsagesElement in descriptiveElement.XPathSelectElements("EpubUsageConstraint"))
            {
                ONIXData.ONIXUsageData usage = new ONIXData.ONIXUsageData();
                data.Usages.Add(usage);

                usage.Utilisation = Conversion.Liste145((string)epubUsagesElement.Element("EpubUsageType") ?? string.Empty);
                usage.Limitation = Conversion.Liste146((string)epubUsagesElement.Element("EpubUsageStatus") ?? string.Empty);

                int quantité = 0;
                if (int.TryParse((string)epubUsagesElement.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out quantité))
                {
                    usage.Quantité = quantité;
                }
                usage.Unité = Conversion.Liste147((string)epubUsagesElement.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
            }

            // Each ProductSupply yields one market. Distributeur is overwritten on every pass, so
            // the supplier name of the last supply wins.
            foreach (XElement epubSupplyElement in product.Elements("ProductSupply"))
            {
                data.Distributeur = (string)epubSupplyElement.XPathSelectElement("SupplyDetail/SupplierName") ?? string.Empty;
                ONIXData.ONIXMarcheData epub = new ONIXData.ONIXMarcheData();

                XElement epubPrice = epubSupplyElement.XPathSelectElement("SupplyDetail/Price[PriceType='04']");
                string x3 = (string)epubSupplyElement.XPathSelectElement("Market/Territory/RegionsIncluded") ?? string.Empty;
                // The region value "WORLD" is mapped straight to France. Any other value,
                // including an empty one, goes through Conversion.Pays with the localities
                // dictionary.
                if (x3 == "WORLD")
                {
                    epub.IdPays = Constants.Global.Localite.IdFrance;
                }
                else
                {
                    epub.IdPays = Conversion.Pays(x3, code2IdLocaliteDictionary);
                }

                // The price of type 04 may be missing, for example on an unpriced sub-product;
                // its fields are then read as absent.
                epub.IdDevise = Conversion.Liste96_Devises((string)epubPrice?.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary);
                epub.DateParution = Conversion.Liste67_55_Date((string)epubSupplyElement.XPathSelectElement("MarketPublishingDetail/MarketDate[MarketDateRole='01']/Date"));
                // Availability is read from the supply's ProductAvailability; the converter's
                // result may be null, in which case no id is taken.
                epub.IdDisponibilite = Conversion.Liste54_65_Dispo((string)epubSupplyElement.XPathSelectElement("SupplyDetail/ProductAvailability"), false)?.GetId();

                ONIXData.ONIXPrixData prix = new ONIXData.ONIXPrixData();
                prix.IdTypePrix = TypePrix.IdPrixVente;

                // A missing amount becomes "0". It is parsed with the "en" culture and currency
                // style, so "12.99" gives 12.99. A failed parse also leaves 0, which
                // TestCompletude later rejects as PasPrixTTC.
                string priceamount = (string)epubPrice?.XPathSelectElement("PriceAmount");
                if (priceamount == null)
                {
                    priceamount = "0";
                }

                decimal prixttc;
                decimal.TryParse(priceamount, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CreateSpecificCulture("en"), out prixttc);

                prix.PrixTTC = prixttc;
                decimal tva;
                // VAT is set only when TaxRatePercent parses under the same culture; otherwise it
                // stays without a value and TestCompletude returns PasTVA.
                if (decimal.TryParse((string)epubPrice?.XPathSelectElement("Tax/TaxRatePercent") ?? string.Empty, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CreateSpecificCulture("en"), out tva))
                {
                    prix.TVA = tva;
                }

                // Price start and end dates come from price date roles 14 and 15 respectively,
                // each passed to the same date converter as the publication date.
                prix.PrixDateDebut = Conversion.Liste67_55_Date((string)epubPrice?.XPathSelectElement("PriceDate[PriceDateRole='14']/Date"));
                prix.PrixDateFin = Conversion.Liste67_55_Date((string)epubPrice?.XPathSelectElement("PriceDate[PriceDateRole='15']/Date"));

                // Exactly one price is added per market, which is what lets TestCompletude read
                // Prix[0] directly.
                epub.Prix.Add(prix);
                epub.Url = (string)epubSupplyElement.XPathSelectElement("SupplyDetail/Supplier/Website[WebsiteRole='29']/WebsiteLink") ?? string.Empty;

                data.Marches.Add(epub);
            }

            data.Accessibilites = new List<ONIXData.ONIXAccessData>();

            // The codes that carry a complementary label are loaded once before the loops. This
            // lookup is not filtered by ONIX list, so a code flagged in any list matches.
            var codesWithLibrelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ComplementLibelle == true).Select(x => x.CodeONIX).ToList();

            // Feature type 09 values are resolved against list 196. Codes absent from the table
            // produce no entry, and flagged codes also copy the feature description as their
            // complementary label.
            foreach (XElement productFormFeatureElement in descriptiveElement.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']"))
            {
                string code = (string)productFormFeatureElement.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(code))
                {
                    var access = BuildONIXDATA(rdc, "196", code);
                    if (access != null)
                    {
                        if (codesWithLibrelle.Contains(code))
                        {
                            access.ComplementLibelle = (string)productFormFeatureElement.XPathSelectElement("ProductFormFeatureDescription") ?? string.Empty;
                        }
                        data.Accessibilites.Add(access);
                    }
                }
            }

            // Feature type 12 values are resolved against list 143 without any complementary
            // label.
            foreach (XElement productFormFeatureElement in descriptiveElement.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']"))
            {
                string code = (string)productFormFeatureElement.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(code))
                {
                    ONIXData.ONIXAccessData access = BuildONIXDATA(rdc, "143", code);
                    if (access != null)
                    {
                        data.Accessibilites.Add(access);
                    }
                }
            }

            // Every ProductContentType value, even an empty one, is looked up in list 81; only
            // matches are added.
            foreach (XElement productContentTypeElement in descriptiveElement.XPathSelectElements("ProductContentType"))
            {
                ONIXData.ONIXAccessData access = BuildONIXDATA(rdc, "81", productContentTypeElement.Value);
                if (access != null)
                {
                    data.Accessibilites.Add(access);
                }
            }

            // The product is accessible only when at least one entry exists and none has an empty
            // code or the code "08" or "09". For example, a single "09" among several valid codes
            // makes it false.
            data.IsAccessible = data.Accessibilites != null && data.Accessibilites.Count > 0 &&
                !data.Accessibilites.Any(x => string.IsNullOrEmpty(x.CodeONIX) || x.CodeONIX == "08" || x.CodeONIX == "09");

            // Sub-products are paired by position: the i-th ProductPart with the i-th sub-product
            // movement. Only the shorter count is used, so three parts and two movements give two
            // sub-products.
            if (sousProducts.Any())
            {
                List<XElement> xDescriptiveDetails = descriptiveElement.Elements("ProductPart").ToList();
                int length = Math.Min(xDescriptiveDetails.Count, sousProducts.Count);
                for (int i = 0; i < length; i++)
                {
                    XElement xDescriptiveDetail = xDescriptiveDetails[i];
                    XElement xRootProduct = sousProducts[i].XML2;
                    // Protection, usages and weight come from the sub-product's own
                    // DescriptiveDetail, or an empty one when absent. Identifier, category, format
                    // and description come from the parent's ProductPart.
                    XElement xWithProtection = xRootProduct.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");

                    ONIXData.ONIXSousProductData sousProduct = new ONIXData.ONIXSousProductData();
                    sousProduct.EANNumerique = (string)xRootProduct.XPathSelectElement(@"ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
                    sousProduct.IdSousProduct = (string)xDescriptiveDetail.XPathSelectElement(@"ProductIdentifier[ProductIDType='01']/IDValue") ?? string.Empty;
                    sousProduct.Protection = Conversion.Liste144((string)xWithProtection.XPathSelectElement("EpubTechnicalProtection") ?? string.Empty);
                    sousProduct.IdCategorie = Conversion.Liste150_Categories((string)xDescriptiveDetail.XPathSelectElement("ProductForm") ?? string.Empty);
                    sousProduct.IdFormatFichier = Conversion.Liste175(xDescriptiveDetail.XPathSelectElements("ProductFormDetail").Select(x => (string)x).ToList(), code2IdFormatFichierDictionary, sousProduct.IdCategorie);

                    sousProduct.Description = (string)xDescriptiveDetail.XPathSelectElement("ProductFormDescription") ?? string.Empty;

                    sousProduct.Protection = Conversion.Liste144((string)xWithProtection.Element("EpubTechnicalProtection") ?? string.Empty);

                    sousProduct.Usages = new List<ONIXData.ONIXUsageData>();

                    foreach (XElement epubUsagesElement in xWithProtection.XPathSelectElements("EpubUsageConstraint"))
                    {
                        ONIXData.ONIXUsageData usage = new ONIXData.ONIXUsageData();
                        sousProduct.Usages.Add(usage);

                        usage.Utilisation = Conversion.Liste145((string)epubUsagesElement.Element("EpubUsageType") ?? string.Empty);
                        usage.Limitation = Conversion.Liste146((string)epubUsagesElement.Element("EpubUsageStatus") ?? string.Empty);

                        int quantité = 0;
                        if (int.TryParse((string)epubUsagesElement.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out quantité))
                        {
                            usage.Quantité = quantité;
                        }
                        usage.Unité = Conversion.Liste147((string)epubUsagesElement.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
                    }

                    // The sub-product is flagged as not sold alone when its first UnpricedItemType
                    // equals "03".
                    sousProduct.NonVenduSeul = (string)xRootProduct.XPathSelectElement("ProductSupply/SupplyDetail/UnpricedItemType") == "03";
                    sousProduct.Poids = Conversion.Poids((string)xWithProtection.XPathSelectElement("Extent[ExtentType='22']/ExtentValue") ?? "0",
                        (string)xWithProtection.XPathSelectElement("Extent[ExtentType='22']/ExtentUnit") ?? string.Empty);

                    data.SousProducts.Add(sousProduct);
                }
            }

            return data;
        }

        /// <summary>
        /// Returns null when no row of DescriptionPhysique_AccessLibelle matches both the list and
        /// the code. Otherwise each field is read by its own query. SingleOrDefault throws when
        /// more than one row matches, so each (list, code) pair must be unique in that table.
        /// </summary>
        private ONIXData.ONIXAccessData BuildONIXDATA(RefonteDataContext rdc, string listeONIX, string codeONIX)
        {
            if (rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).ToList().Count > 0)
            {
                ONIXData.ONIXAccessData access = new ONIXData.ONIXAccessData();
                access.CodeONIX = codeONIX;
                access.IdGroupe = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.IdGroupe).SingleOrDefault();
                access.IdLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Id).SingleOrDefault();
                access.Libelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Libelle).SingleOrDefault();
                access.RangLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Rang).SingleOrDefault();

                // Group label and rank are then looked up by the group id just read, which is why
                // the label queries come first.
                access.LibelleGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.LibelleGroupe).SingleOrDefault();
                access.RangGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.Rang).SingleOrDefault();

                return access;
            }
            return null;
        }

        /// <summary>
        /// Teste la complétude des informations nécesssaires pour un produit à partir de l'objet ONIXData correspondant
        /// </summary>
        /// <param name="onixData">L'objet ONIXData représentant le produit</param>
        /// <returns>Le numéro de l'anomalie détectée</returns>
        public override byte TestCompletude(ONIXData onixData)
        {
            // Checks run in a fixed order and return the first failure. A file format is required
            // first, then at least one market. For each market in turn: country, currency,
            // publication date, availability, price and VAT. A zero id counts as missing, just
            // like null.
            if (!onixData.ProductInfo.IdFormatFichier.HasValue)
            {
                return FichierONIXTypeRejet.PasDeFormat;
            }

            if (onixData.Marches.Count == 0)
            {
                return FichierONIXTypeRejet.PasDeMarché;
            }
            else
            {
                foreach (ONIXData.ONIXMarcheData marche in onixData.Marches)
                {
                    if (marche.IdPays == null || marche.IdPays == 0)
                    {
                        return FichierONIXTypeRejet.PasDePays;
                    }
                    if (marche.IdDevise == null || marche.IdDevise == 0)
                    {
                        return FichierONIXTypeRejet.PasDeDevise;
                    }

                    if (!marche.DateParution.HasValue)
                    {
                        return FichierONIXTypeRejet.PasDeDateParution;
                    }

                    if (marche.IdDisponibilite == null || marche.IdDisponibilite == 0)
                    {
                        return FichierONIXTypeRejet.PasDisponibilité;
                    }

                    if (marche.Prix[0].PrixTTC == decimal.Zero)  // Le prix enregistré dans la base est nul, ce doit être un prix non annoncé
                    {
                        return FichierONIXTypeRejet.PasPrixTTC;
                    }

                    if (!marche.Prix[0].TVA.HasValue)
                    {
                        return FichierONIXTypeRejet.PasTVA;
                    }
                }

                // Néant is returned only when every market passes every check.
                return FichierONIXTypeRejet.Néant;
            }
        }
        /// <summary>
        /// Charge les informations sur l'auteur et le titre d'un mouvement
        /// </summary>
        /// <param name="xProduct">Le produit à traiter</param>
        /// <returns>Les informations enregistrées</returns>
        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            TitreAuteurs titreAuteurs = new TitreAuteurs();

            // XPathSelectElement returns the first match, so only the first TitleElement supplies
            // the title and subtitle.
            titreAuteurs.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty;
            titreAuteurs.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty;
            titreAuteurs.Auteurs = new List<Auteur>();

            // Each Contributor becomes one author, with its role converted by
            // List17CodeContribution and empty strings for any missing name.
            foreach (XElement xContributor in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                Auteur auteur = new Auteur();
                auteur.CodeContribution = Conversion.List17CodeContribution((string)xContributor.Element("ContributorRole") ?? string.Empty);
                auteur.NomPersonne = (string)xContributor.Element("PersonNameInverted") ?? string.Empty;
                auteur.NomCollectivite = (string)xContributor.Element("CorporateName") ?? string.Empty;
                titreAuteurs.Auteurs.Add(auteur);
            }

            // OrderBy is a stable sort, so authors with the same contribution code keep their
            // order from the document.
            titreAuteurs.Auteurs = titreAuteurs.Auteurs.OrderBy(a => a.CodeContribution).ToList();

            return titreAuteurs;
        }
    }
}
