/*
 * Turns one distributor's ONIX 3.0 feed, in reference-tag form, into the import model.
 * LoadONIXFichierInfo reads the message header once per file. LoadONIX builds the full ONIXData
 * for each product movement from its XML2 element. It does this by calling LoadONIXProductInfo,
 * LoadTitreAuteurs and GetFeuilletageLinks, and by calling BuildONIXDATA for each accessibility
 * code it resolves against the data context's lookup tables. ValidateMouvement rejects movements
 * without a digital EAN, and TestCompletude returns a numeric code for the first missing required
 * field, or 0 when nothing is missing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
// ReSharper disable UseObjectOrCollectionInitializer

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    public class PeterLangHelper : ONIXHelper
    {
        /// <summary>
        /// Paths are resolved relative to the root element passed in, and any missing header
        /// element becomes an empty string. SenderIdentifier is left empty and the distributor id
        /// is set to a fixed value instead of being read from the header.
        /// </summary>
        public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
        {
            var info = new ONIXFichierInfo();
            info.ONIX = onix;
            info.SenderIdentifier = string.Empty;
            info.IdDistributeur = 6587;
            info.SenderName = (string) onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;
            info.ContactName = (string) onix.XPathSelectElement("Header/Sender/ContactName") ?? string.Empty;
            info.EmailAddress = (string) onix.XPathSelectElement("Header/Sender/EmailAddress") ?? string.Empty;
            string sentDateString = (string) onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;
            if (!string.IsNullOrEmpty(sentDateString))
            {
                DateTime sentDateParsed;
                // The header value must match the pattern exactly, with a literal T and no time
                // zone. A value with an offset, or one holding only the date, fails to parse, and
                // SentDateTime is then simply not assigned.
                if (DateTime.TryParseExact(sentDateString,"yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture,  DateTimeStyles.None,out sentDateParsed))
                {
                    info.SentDateTime = sentDateParsed;
                }
            }

            return info;
        }

        public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
        {
            var info = new ONIXProductInfo();
            // ProductIDType 03 is the GTIN-13 identifier. For the paper EAN, the GTIN-13 of the
            // related product with relation code 13 is tried first, and its ISBN-13 (type 15) is
            // the fallback.
            info.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
            info.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
            if (string.IsNullOrEmpty(info.EANPapier))
            {
                info.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            }

            // Only values longer than 13 characters are cleaned: hyphens are removed, then the
            // first 13 characters are kept. For example, "978-1-2345-6789-0" (17 characters)
            // becomes "9781234567890". A hyphenated value of 13 characters or fewer is left
            // unchanged.
            if (info.EANNumerique.Length > 13)
                info.EANNumerique = info.EANNumerique.Replace("-", "").Substring(0, 13);
            if (info.EANPapier.Length > 13)
                info.EANPapier = info.EANPapier.Replace("-", "").Substring(0, 13);

            info.Reference = (string) xProduct.Element("RecordReference") ?? string.Empty;
            info.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName") ?? string.Empty;

            XElement descriptiveDetail = xProduct.Element("DescriptiveDetail");
            if (descriptiveDetail != null)
            {
                // When DescriptiveDetail is missing, neither the category nor the file format is
                // assigned. The category found here is passed into the file-format conversion
                // together with every ProductFormDetail code.
                info.IdCategorie = Conversion.Liste150_Categories((string) descriptiveDetail.XPathSelectElement("ProductForm") ?? string.Empty);
                string[] productFormDetails = descriptiveDetail.XPathSelectElements("ProductFormDetail").ToList().Select(x=>(string)x).ToArray();
                info.IdFormatFichier = Conversion.Liste175(productFormDetails.ToList(), code2IdFormatFichierDictionary, info.IdCategorie);
            }

            info.NonVisible = false;
            info.PNB = false;
            byte notificationType = 0;
            // A missing NotificationType is parsed as "0". A value that is not a number in 0–255
            // also ends as 0, because TryParse writes 0 to its out argument on failure; "03" gives
            // 3.
            byte.TryParse((string) xProduct.Element("NotificationType") ?? "0",out notificationType);
            info.NotificationType = notificationType;


            return info;
        }

        public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
        {
            // The movement's state is set to Invalide as a side effect before false is returned.
            // Only the digital EAN is checked here.
            if (string.IsNullOrEmpty(mouvement.EANNumerique))
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }
            return true;
        }

        public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
        {
            // Returns null rather than an empty list, so callers must handle null when this helper
            // is used.
            return null;
        }

        public override List<string> GetFeuilletageLinks(XElement xProduct)
        {
            // The list holds at most one entry. If CollateralDetail exists but has no resource of
            // content type 15, it holds one empty string rather than nothing.
            var linkList = new List<string>();
            var element = xProduct.Element("CollateralDetail");
            if (element != null)
            {
                linkList.Add((string)element.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink") ?? string.Empty);
            }
            return linkList;
        }

        public override ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement, List<ImportsFichiers_FichierONIXMouvement> sousProducts, ImportsFichiers_FichierONIX fichier, Dictionary<string, short> code2IdFormatFichierDictionary, Dictionary<string, int> code2IdLocaliteDictionary, Dictionary<string , int> code2IdDeviceDictionary, RefonteDataContext rdc)
        {
            var data = new ONIXData();
            // The product XML comes from the movement, and the distributor fields come from the
            // file record. Nothing here reads the ONIX header again.
            XElement xProduct = mouvement.XML2;
            // Load Product Info
            data.ProductInfo = LoadONIXProductInfo(xProduct, code2IdFormatFichierDictionary);
            data.TitreAuteurs = LoadTitreAuteurs(xProduct);
            // Load General ONIX Info
            data.IdDistributeur = fichier.IdDistributeur;
            data.CodeDistributeur = fichier.SenderIdentifier;
            data.Plateforme = fichier.SenderName;
            data.ISBN13 = (string) xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            data.ISBN10 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;

            XElement desctiptiveDetailXML = xProduct.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            XElement collateralDetailXML = xProduct.Element("CollateralDetail") ?? new XElement("CollateralDetail");
            // Image link
            data.ImageLink = (string)collateralDetailXML.XPathSelectElement("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion[ResourceForm='02']/ResourceLink") ?? string.Empty;
            data.CouverturePourPapier = true;
            // Feuilletage link
            data.FeuilletageLink = GetFeuilletageLinks(xProduct);
            // Résumé
            data.Résumé = (string)collateralDetailXML.XPathSelectElement("TextContent[TextType='03']/Text") ?? string.Empty;
            // Mention édition
            data.MentionEdition = String.Empty;
            int edition = 0;
            // Only editions above 1 produce a mention. For example, EditionNumber 3 gives "3e
            // édition", while 1, a missing value or a non-numeric value leaves the mention empty.
            if (Int32.TryParse((string)xProduct.XPathSelectElement("DescriptiveDetail/EditionNumber") ?? "0", out edition) && edition > 1)
            {
                data.MentionEdition = string.Format("{0}e édition",edition);
            }
            string weightStr = (string)desctiptiveDetailXML.XPathSelectElement("Extent[ExtentType='22']/ExtentValue");
            // The fallback " 0" has a leading space, which AllowDecimalPoint does not accept, so
            // its parse fails; the out value is still 0. A value like "350.5" gives 350.5, while
            // "1,200" fails because thousands separators are not allowed and yields 0.
            if (weightStr == null)  weightStr = " 0";
            decimal weight =0;
            decimal.TryParse(weightStr, NumberStyles.AllowDecimalPoint, CultureInfo.GetCultureInfo("en-US"), out weight);
            data.Poids = weight;
            data.Pagination = (string)desctiptiveDetailXML.XPathSelectElement("Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue") ?? string.Empty;
            // Pagination is taken from extent type 00 in unit 03, falling back to type 05 in the
            // same unit, and stays empty if neither exists.
            if (data.Pagination == string.Empty)
            {
                data.Pagination = (string)desctiptiveDetailXML.XPathSelectElement("Extent[ExtentType='05' and ExtentUnit='03']/ExtentValue") ?? string.Empty;
            }
            // Description
            data.Description = (string)desctiptiveDetailXML.XPathSelectElement("ProductFormDescription") ?? string.Empty;
            // Protection
            data.Protection = Conversion.Liste144((string)desctiptiveDetailXML.Element("EpubTechnicalProtection") ?? string.Empty);
            // Usages
            data.Usages = new List<ONIXData.ONIXUsageData>();
            // Each EpubUsageConstraint adds one usage entry. Quantité is set only when Quantity
            // parses as an integer and otherwise keeps the object's default.
            foreach (var usageNode in desctiptiveDetailXML.XPathSelectElements("EpubUsageConstraint"))
            {
                var usage = new ONIXData.ONIXUsageData();
                data.Usages.Add(usage);
                usage.Utilisation = Conversion.Liste145((string)usageNode.Element("EpubUsageType") ?? string.Empty);
                usage.Limitation = Conversion.Liste146((string)usageNode.Element("EpubUsageStatus") ?? string.Empty);
                int quantity;
                if (Int32.TryParse((string)usageNode.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty,out quantity))
                {
                    usage.Quantité = quantity;
                }
                usage.Unité = Conversion.Liste147((string)usageNode.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
            }
            
            // Load Supply Info, at least one market MUST exist
            foreach (var supplyXML in xProduct.Elements("ProductSupply"))
            {
                // This is overwritten on each ProductSupply, so the supplier name from the last
                // supply element wins.
                data.Distributeur = (string)supplyXML.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='01']/SupplierName") ?? string.Empty; ;

                var marketData = new ONIXData.ONIXMarcheData();
                // The date is read from the product-level PublishingDetail, so every market built
                // in this loop gets the same publication date.
                marketData.DateParution = Conversion.Liste67_55_Date((string)xProduct.XPathSelectElement("PublishingDetail/PublishingDate[PublishingDateRole='01']/Date"));
                var dispoValue = Conversion.Liste54_65_Dispo((string)supplyXML.XPathSelectElement("SupplyDetail/ProductAvailability"), false);
                marketData.IdDisponibilite = dispoValue.HasValue ? dispoValue.Value.GetId() : (byte?)null;

                // Only price type 01 is used. Without it, the market is still added, but with no
                // country, currency or price.
                var priceXML = supplyXML.XPathSelectElement("SupplyDetail/Price[PriceType='01']");
                if (priceXML != null)
                {
                    var region = (string)xProduct.XPathSelectElement("PublishingDetail/SalesRights[SalesRightsType='01']/Territory/RegionsIncluded") ?? string.Empty;
                    // The sales-rights region is product-level too. "WORLD" is mapped to the
                    // France locality id, and any other value goes through the locality
                    // dictionary.
                    if (region=="WORLD")
                    {
                        marketData.IdPays = Constants.Global.Localite.IdFrance;
                    }
                    else
                    {
                        marketData.IdPays = Conversion.Pays(region, code2IdLocaliteDictionary);
                    }

                    marketData.IdDevise = Conversion.Liste96_Devises((string) priceXML.XPathSelectElement("CurrencyCode"),
                        code2IdDeviceDictionary);
                    var priceData = new ONIXData.ONIXPrixData();
                    priceData.IdTypePrix = Constants.Enregistrement.TypePrix.IdPrixVente; // List58 Publisher's Retail Price (RRP)                   
                    string priceStr = (string)priceXML.XPathSelectElement("PriceAmount");
                    if (priceStr == null) priceStr = "0";
                    decimal price =0;
                    // The amount is parsed with the English culture and currency style, so "12.99"
                    // gives 12.99. A missing or unparsable amount yields 0, which TestCompletude
                    // reports with code 6.
                    decimal.TryParse(priceStr, NumberStyles.Currency, CultureInfo.CreateSpecificCulture("en"), out price);
                    priceData.PrixHTC = price;

                    // Price date roles 14 and 15 supply the start and end of the price's validity.
                    priceData.PrixDateDebut = Conversion.Liste67_55_Date((string)priceXML.XPathSelectElement("PriceDate[PriceDateRole='14']/Date"));
                    priceData.PrixDateFin = Conversion.Liste67_55_Date((string)priceXML.XPathSelectElement("PriceDate[PriceDateRole='15']/Date"));

                    marketData.Prix.Add(priceData);
                }

                marketData.Url = string.Empty;
                data.Marches.Add(marketData);
            }

            // Accessibilities
            data.Accessibilites = new List<ONIXData.ONIXAccessData>();
            // These are loaded once, before the loops. They are the codes whose lookup rows
            // require extra text. The match is on code only, not on list, so a list 196 code
            // shared with a flagged row in another list also gets its description copied.
            var exceptionListDataList = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ComplementLibelle == true)
                        .Select(x => x.CodeONIX).ToList();
            // List 196 codes
            foreach (var feature in desctiptiveDetailXML.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']"))
            {
                string codeONIX = (string)feature.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(codeONIX))
                {
                    var onixData = BuildONIXDATA(rdc, "196", codeONIX);
                    if (onixData != null)
                    {
                        if (exceptionListDataList.Contains(codeONIX))
                        {
                            onixData.ComplementLibelle = (string)feature.XPathSelectElement("ProductFormFeatureDescription") ?? string.Empty;
                        }
                        data.Accessibilites.Add(onixData);
                    }
                }
            }
            // List 143
            foreach (var feature in desctiptiveDetailXML.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']"))
            {
                string codeONIX = (string)feature.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(codeONIX))
                {
                    var onixData = BuildONIXDATA(rdc, "143", codeONIX);
                    if (onixData != null)
                    {
                        data.Accessibilites.Add(onixData);
                    }
                }
            }
            // List 81
            foreach (var contentType in desctiptiveDetailXML.XPathSelectElements("ProductContentType"))
            {
                // Unlike the two loops above, there is no empty check here, so an empty element
                // value is still sent to the lookup and only dropped if no row matches.
                var onixData = BuildONIXDATA(rdc, "81", contentType.Value);
                if (onixData != null)
                {
                    data.Accessibilites.Add(onixData);
                }
            }

            // The product is accessible only when at least one entry exists and none has an empty
            // code or code 08 or 09. The codes are compared whatever list they came from. For
            // example, entries {"04","36"} give true and {"04","09"} give false.
            data.IsAccessible = data.Accessibilites != null && data.Accessibilites.Count > 0 && !data.Accessibilites.Any(x => string.IsNullOrEmpty(x.CodeONIX) || x.CodeONIX == "08" || x.CodeONIX == "09");

            return data;
        }

        private ONIXData.ONIXAccessData BuildONIXDATA(RefonteDataContext rdc, string listeONIX, string codeONIX)
        {
            // Returns null when no lookup row matches the list and code pair. Each field is then
            // fetched by its own query, and SingleOrDefault throws if more than one row matches
            // the pair. The group label and rank come from the group row found through IdGroupe.
            if (rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).ToList().Count > 0)
            {
                var onix = new ONIXData.ONIXAccessData();
                onix.CodeONIX = codeONIX;
                onix.IdGroupe = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.IdGroupe).SingleOrDefault();
                onix.IdLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Id).SingleOrDefault();
                onix.Libelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Libelle).SingleOrDefault();
                onix.RangLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Rang).SingleOrDefault();
                var onixData = onix;
                onixData.LibelleGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == onixData.IdGroupe).Select(x => x.LibelleGroupe).SingleOrDefault();
                onixData.RangGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == onixData.IdGroupe).Select(x => x.Rang).SingleOrDefault();
                return onixData;
            }
            else
            {
                return null;
            }
        }
        public override byte TestCompletude(ONIXData onixData)
        {
            // The checks run in a fixed order, and the first failure decides the code: 8 for no
            // file format, 1 for no market, then, for each market in turn, 2 for country, 3 for
            // currency, 4 for publication date, 5 for availability and 6 for a zero first price.
            if (!onixData.ProductInfo.IdFormatFichier.HasValue)
                return 8;
            if (onixData.Marches.Count == 0)
                return 1;
            foreach (ONIXData.ONIXMarcheData marche in onixData.Marches)
            {
                if (!marche.IdPays.HasValue)
                    return 2;
                if (!marche.IdDevise.HasValue)
                    return 3;
                if (!marche.DateParution.HasValue)
                    return 4;
                if (!marche.IdDisponibilite.HasValue)
                    return 5;
                // Reads only the first price of each market. A market built without a PriceType 01
                // price has an empty Prix list, but LoadONIX also leaves its country unset, so
                // check 2 returns before this index is read.
                if (marche.Prix[0].PrixHTC == 0.00m)
                    return 6;
            }

            return 0;
        }
        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            var result = new TitreAuteurs();
            // The first TitleElement found supplies both the title and the subtitle, and each is
            // empty if missing.
            result.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty;
            result.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty;
            result.Auteurs = new List<Auteur>();
            foreach (var contributorXML in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                var auteur = new Auteur();
                auteur.CodeContribution = Conversion.List17CodeContribution((string)contributorXML.Element("ContributorRole") ?? string.Empty);
                auteur.NomPersonne = (string)contributorXML.Element("PersonNameInverted") ?? string.Empty;
                auteur.NomCollectivite = (string)contributorXML.Element("CorporateName") ?? string.Empty;

                result.Auteurs.Add(auteur);
            }
            // OrderBy is a stable sort, so contributors with the same contribution code keep their
            // document order.
            result.Auteurs = result.Auteurs.OrderBy(a => a.CodeContribution).ToList();
            return result;
        }
    }
}
