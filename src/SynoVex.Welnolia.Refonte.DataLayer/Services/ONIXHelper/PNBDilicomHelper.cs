/*
 * Maps ONIX XML into the import's data objects for products flagged as PNB, overriding the steps
 * of the ONIXHelper base class. LoadONIXFichierInfo reads the message header. LoadONIXProductInfo
 * reads one product's identifiers, category and notification type. ValidateMouvement filters
 * movements using that product info, so the info must be loaded first. LoadONIX builds the full
 * ONIXData through LoadONIXProductInfo, LoadTitreAuteurs and GetFeuilletageLinks, and
 * TestCompletude then checks the result. The class holds no fields of its own, and every method
 * works only on its arguments.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using SynoVex.Welnolia.Refonte.Constants.Extensions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    public class PNBDilicomHelper : ONIXHelper
    {
        /// <summary>
        /// Fills only the sender fields from the header, and rdc is not used. Distributor, contact
        /// and email are left null or empty, so later steps must not expect them from this sender.
        /// </summary>
        public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
        {
            ONIXFichierInfo oni = new ONIXFichierInfo();
            oni.ONIX = onix;
            oni.IdDistributeur = null;
            // Only a sender identifier of type 06 is read, and a missing one becomes an empty
            // string rather than null.
            oni.SenderIdentifier = (string)onix.XPathSelectElement("Header/Sender/SenderIdentifier[SenderIDType='06']/IDValue") ?? string.Empty;
            oni.SenderName = (string)onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;
            oni.ContactName = string.Empty;
            oni.EmailAddress = string.Empty;
            var sentDateTime = (string)onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;
            DateTime dtr;
            // Only the exact form of eight date digits, T, four hour-minute digits and Z parses.
            // Seconds, offsets or other layouts fail quietly and leave SentDateTime at its
            // default.
            if (!string.IsNullOrEmpty(sentDateTime) && DateTime.TryParseExact(sentDateTime, "yyyyMMdd'T'HHmm'Z'", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtr))
            {
                oni.SentDateTime = dtr;
            }

            return oni;
        }

        public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
        {
            ONIXProductInfo oni = new ONIXProductInfo();
            // The type 15 identifier is preferred, and type 03 is the fallback only when 15 is
            // absent or empty.
            oni.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            if (string.IsNullOrEmpty(oni.EANNumerique))
            {
                oni.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
            }
            // The paper counterpart is looked up first under relation code 13, then under 31. In
            // either case a type 03 or 15 identifier is accepted, and the first match in document
            // order wins.
            oni.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;
            if (string.IsNullOrEmpty(oni.EANPapier))
            {
                oni.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='31']/ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;
            }
            // Only values longer than 13 characters are changed: dashes are removed, then the
            // value is cut to 13. For example, 978-2-1234-5678-9 (17 characters) becomes
            // 9782123456789. A dashed value of 13 characters or fewer is kept as it is.
            if (oni.EANNumerique.Length > 13)
            {
                oni.EANNumerique = oni.EANNumerique.Replace("-", "").Substring(0, 13);
            }
            if (oni.EANPapier.Length > 13)
            {
                oni.EANPapier = oni.EANPapier.Replace("-", "").Substring(0, 13);
            }
            oni.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;
            oni.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName") ?? string.Empty;
            var xDd = xProduct.Element("DescriptiveDetail");
            // Without DescriptiveDetail, IdCategorie and IdFormatFichier keep their defaults.
            // Later, TestCompletude checks IdFormatFichier only for one category.
            if (xDd != null)
            {
                oni.IdCategorie = Conversion.Liste150_Categories((string)xDd.XPathSelectElement("ProductForm") ?? string.Empty);
                // Every ProductFormDetail value is passed, together with the category just found,
                // so the format is resolved after the category.
                oni.IdFormatFichier = Conversion.Liste175(xDd.XPathSelectElements("ProductFormDetail").Select(x => (string)x).ToList(), code2IdFormatFichierDictionary, oni.IdCategorie);
            }
            oni.NonVisible = false;
            // Every product from this helper is marked PNB and visible, whatever the XML says.
            oni.PNB = true;
            byte nt = 0;
            // A missing, non-numeric or out-of-byte-range value leaves nt at 0, which
            // ValidateMouvement then rejects because it requires 2.
            byte.TryParse((string)xProduct.Element("NotificationType") ?? "0", out nt);
            oni.NotificationType = nt;
            return oni;
        }

        /// <summary>
        /// The checks run in order, and the first failure marks the movement Invalide and returns
        /// false. Passing movements keep their IdEtat unchanged.
        /// </summary>
        public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
        {
            if (string.IsNullOrEmpty(mouvement.EANNumerique))
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }
            // The ?. makes a missing DescriptiveDetail compare as null, so the movement is
            // rejected. Only the first ProductFormFeatureDescription found is compared, and the
            // match is exact and case-sensitive.
            if ((string)mouvement.XML2.Element("DescriptiveDetail")?.XPathSelectElement("ProductFormFeature/ProductFormFeatureDescription") != "PNBONLINE04")
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }
            if (productInfo.NotificationType != 2)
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

        public override List<string> GetFeuilletageLinks(XElement xProduct)
        {
            // The result is empty when CollateralDetail is missing. Otherwise it has two entries,
            // which may be empty strings, at fixed positions: index 0 holds the content type 15
            // link and index 1 the type 16 link. Two more are added when the type 16 link is
            // present.
            var links = new List<string>();
            var xcd = xProduct.Element("CollateralDetail");
            if (xcd != null)
            {
                var filetage = (string)xcd.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink") ?? string.Empty;
                var epub = (string)xcd.XPathSelectElement("SupportingResource[ResourceContentType='16']/ResourceVersion/ResourceLink") ?? string.Empty;

                links.Add(filetage);
                links.Add(epub);

                if (!string.IsNullOrEmpty(epub))
                {
                    // When the link has no slash, i is -1 and Substring(0) uses the whole link.
                    // For example, x/y/123 yields 123. The publisher identifier becomes an empty
                    // path segment if it is absent.
                    var i = epub.LastIndexOf('/');
                    var editeur = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherIdentifier/IDValue") ?? string.Empty;
                    links.Add(string.Format("http://www.edenlivres.fr/o/{0}/p/{1}/excerpt.epub", editeur, epub.Substring(i + 1)));
                    links.Add(string.Format("http://www.edenlivres.fr/o/{0}/p/{1}/excerpt.pdf", editeur, epub.Substring(i + 1)));
                }
            }
            return links;
        }
        /// <summary>
        /// Reads everything from mouvement.XML2. The parameters sousProducts,
        /// code2IdDeviceDictionary's siblings aside, and rdc are not read here. The dictionaries
        /// turn ONIX codes into ids.
        /// </summary>
        public override ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement, List<ImportsFichiers_FichierONIXMouvement> sousProducts, ImportsFichiers_FichierONIX fichier, Dictionary<string, short> code2IdFormatFichierDictionary, Dictionary<string, int> code2IdLocaliteDictionary, Dictionary<string, int> code2IdDeviceDictionary, RefonteDataContext rdc)
        {
            ONIXData od = new ONIXData();
            var xProduct = mouvement.XML2;
            od.ProductInfo = LoadONIXProductInfo(xProduct, code2IdFormatFichierDictionary);
            od.TitreAuteurs = LoadTitreAuteurs(xProduct);
            od.Plateforme = fichier.SenderName;
            // ISBN13 reads only type 15, with no fallback to type 03 as EANNumerique has, so it
            // can be empty while EANNumerique is set.
            od.ISBN13 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            od.ISBN10 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;
            var xDd = xProduct.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            var xCd = xProduct.Element("CollateralDetail");
            if (xCd != null)
            {
                // Only a resource of content type 01 in mode 03 counts. When CollateralDetail is
                // missing, ImageLink keeps its default instead of an empty string.
                od.ImageLink = (string)xCd.XPathSelectElement("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion/ResourceLink") ?? string.Empty;
            }
            od.CouverturePourPapier = true;
            od.FeuilletageLink = GetFeuilletageLinks(xProduct);
            od.Résumé = xCd != null ? (string)xCd.XPathSelectElement("TextContent[TextType='03']/Text") ?? string.Empty : string.Empty;
            od.MentionEdition = string.Empty;
            // A missing DescriptiveDetail is replaced by an empty element, so its fields read as
            // empty, as in LoadONIXProductInfo.
            od.Poids = Conversion.Poids((string)xDd.XPathSelectElement("Extent[ExtentType='22']/ExtentValue") ?? "0", (string)xDd.XPathSelectElement("Extent[ExtentType='22']/ExtentUnit") ?? string.Empty);
            od.Pagination = (string)xDd.XPathSelectElement("Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue") ?? string.Empty;
            od.Description = (string)xDd.XPathSelectElement("ProductFormDescription") ?? string.Empty;
            od.Protection = Conversion.Liste144((string)xDd.Element("EpubTechnicalProtection") ?? string.Empty);
            od.Usages = new List<ONIXData.ONIXUsageData>();
            // Each EpubUsageConstraint becomes one usage entry. Quantité stays at its default when
            // the quantity is missing or not an integer, which TestCompletude treats as incomplete
            // for limitation 2.
            foreach (var xeuc in xDd.XPathSelectElements("EpubUsageConstraint"))
            {
                var single = new ONIXData.ONIXUsageData();
                od.Usages.Add(single);
                single.Utilisation = Conversion.Liste145((string)xeuc.Element("EpubUsageType") ?? string.Empty);
                single.Limitation = Conversion.Liste146((string)xeuc.Element("EpubUsageStatus") ?? string.Empty);
                int qt;
                if (int.TryParse((string)xeuc.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out qt))
                {
                    single.Quantité = qt;
                }
                single.Unité = Conversion.Liste147((string)xeuc.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
            }
            // Distributor and diffuser fields come only from the first ProductSupply, while prices
            // are gathered from every ProductSupply.
            bool firstIteration = true;
            foreach (var xps in xProduct.Elements("ProductSupply"))
            {
                if (firstIteration)
                {
                    od.IdDistributeur = null;
                    od.Distributeur = (string)xps.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierName") ?? string.Empty;
                    od.CodeDistributeur = (string)xps.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierIdentifier[SupplierIDType='06']/IDValue") ?? string.Empty;
                    od.Diffuseur = (string)xps.XPathSelectElement("MarketPublishingDetail/PublisherRepresentative[AgentRole='08']/AgentName") ?? string.Empty;
                    od.CNUFDiffuseur = (string)xps.XPathSelectElement("MarketPublishingDetail/PublisherRepresentative[AgentRole='08']/AgentIdentifier[AgentIDType='06']/IDValue") ?? string.Empty;

                    firstIteration = false;
                }
                foreach (var xprice in xps.XPathSelectElements("SupplyDetail/Price[PriceType='04']"))
                {
                    List<int> localites = new List<int>();
                    // Countries are split on single spaces. Codes with no id in
                    // code2IdLocaliteDictionary are dropped, so a price whose countries all lack
                    // ids adds no market.
                    foreach (var l in ((string)xprice.XPathSelectElement("Territory/CountriesIncluded") ?? string.Empty).Split(' '))
                    {
                        var id = Conversion.Pays(l, code2IdLocaliteDictionary);
                        if (id.HasValue)
                        {
                            localites.Add(id.Value);
                        }
                    }
                    // One market is created per country. Three known countries on one price give
                    // three markets that share the same currency, publishing date, availability
                    // and price.
                    foreach (var id in localites)
                    {
                        var md = new ONIXData.ONIXMarcheData();
                        md.IdPays = id;
                        md.IdDevise = Conversion.Liste96_Devises((string)xprice.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary);
                        // The publishing date and availability are re-read for each market, from
                        // the product and from the current ProductSupply.
                        md.DateParution = Conversion.DateCourte((string)xProduct.XPathSelectElement("PublishingDetail/PublishingDate[PublishingDateRole='01']/Date"));
                        md.IdDisponibilite = Conversion.Liste54_65_Dispo((string)xps.XPathSelectElement("SupplyDetail/ProductAvailability"), false)?.GetId();
                        var prix = new ONIXData.ONIXPrixData();
                        prix.IdTypePrix = Constants.Enregistrement.TypePrix.IdPrixVente;
                        // Prices are parsed with en-us rules and currency style, so 12.99 gives
                        // 12.99. A missing or unparseable amount becomes zero, which
                        // TestCompletude reports as 6.
                        prix.PrixTTC = (decimal.TryParse((string)xprice.XPathSelectElement("PriceAmount") ?? "0", NumberStyles.Currency, CultureInfo.GetCultureInfo("en-us"), out decimal thePrix) ? thePrix : default(decimal));
                        prix.TVA = null;
                        prix.PrixDateDebut = null;
                        prix.PrixDateFin = null;
                        md.Prix.Add(prix);
                        md.Url = string.Empty;
                        od.Marches.Add(md);
                    }
                }
            }
            return od;
        }

        /// <summary>
        /// Returns the code of the first failed check, in this order: 8 for format, 9 for usages, 1
        /// for no market, then 2 to 6 for the first market field found missing. It returns 0 only
        /// when all checks pass, so reordering the checks changes which code is reported.
        /// </summary>
        public override byte TestCompletude(ONIXData onixData)
        {
            if (onixData.ProductInfo.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger)
            {
                if (onixData.ProductInfo.IdFormatFichier == null)
                {
                    return 8;
                }
            }
            // At least one usage of type 4 or 6 must exist, or the result is 9.
            if (!onixData.Usages.Any(u => u.Utilisation == 4))
            {
                if (!onixData.Usages.Any(u => u.Utilisation == 6))
                {
                    return 9;
                }
            }
            if (onixData.Usages.Any(u => u.Utilisation == 4 && u.Limitation == null)) { return 9; }
            if (onixData.Usages.Any(u => (u.Utilisation == 6 || u.Utilisation == 4) && u.Limitation == null)) { return 9; }
            // A usage with limitation 2 must also carry both a quantity and a unit.
            if (onixData.Usages.Any(u => (u.Utilisation == 6 || u.Utilisation == 4) && (u.Limitation == 2 && (u.Quantité == null || u.Unité == null)))) { return 9; }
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
                // Each market gets exactly one price in LoadONIX, so index 0 is that price.
                if (marche.Prix[0].PrixTTC == decimal.Zero)
                {
                    return 6;
                }
            }
            return 0;
        }

        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            TitreAuteurs ta = new TitreAuteurs();
            ta.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty;
            ta.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty;
            ta.Auteurs = new List<Auteur>();
            foreach (var contribElt in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                Auteur a = new Auteur();
                a.CodeContribution = Conversion.List17CodeContribution((string)contribElt.Element("ContributorRole") ?? string.Empty);
                // The inverted name is preferred. Otherwise the name is built as KeyNames,
                // NamesBeforeKey. If only NamesBeforeKey exists, the result starts with a comma
                // and a space. If neither exists, NomPersonne stays empty.
                a.NomPersonne = (string)contribElt.Element("PersonNameInverted") ?? string.Empty;
                if (string.IsNullOrEmpty(a.NomPersonne))
                {
                    var pb = (string)contribElt.Element("NamesBeforeKey") ?? string.Empty;
                    var kn = (string)contribElt.Element("KeyNames") ?? string.Empty;
                    if (!string.IsNullOrEmpty(pb))
                    {
                        a.NomPersonne = kn + ", " + pb;
                    }
                    else if (!string.IsNullOrEmpty(kn))
                    {
                        a.NomPersonne = kn;
                    }
                }
                a.NomCollectivite = (string)contribElt.Element("CorporateName") ?? string.Empty;
                ta.Auteurs.Add(a);
            }
            // OrderBy is stable, so contributors with the same contribution code keep their XML
            // order.
            ta.Auteurs = ta.Auteurs.OrderBy(a => a.CodeContribution).ToList();
            return ta;
        }
    }
}
