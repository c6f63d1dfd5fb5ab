/*
 * Reads ONIX product XML from one sender and turns it into the import layer's data objects.
 * LoadONIXFichierInfo reads the file header. For each product, ValidateMouvement accepts or
 * rejects the movement using the reference prefix, one feature description and the notification
 * type. LoadONIX builds the full ONIXData from the movement's XML, calling LoadONIXProductInfo,
 * LoadTitreAuteurs and GetFeuilletageLinks, and BuildONIXDATA for accessibility labels from the
 * data context. TestCompletude then returns a numeric code for the first missing piece of that
 * ONIXData. Missing elements mostly become empty strings rather than nulls.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    /// <summary>
    /// Sender-specific overrides of ONIXHelper. The class has no fields, so each call depends only
    /// on its arguments and the data context.
    /// </summary>
    public class PNBEdenHelper : ONIXHelper
    {
        /// <summary>
        /// Takes only the sender identifier, sender name and sent time from the header. rdc is not
        /// read, and IdDistributeur, contact and email are left null or empty.
        /// </summary>
        public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
        {
            ONIXFichierInfo onixFichierInfo = new ONIXFichierInfo();

            onixFichierInfo.ONIX = onix;

            onixFichierInfo.IdDistributeur = null;
            // The XPath is relative to onix, so the element passed must directly contain Header. A
            // missing element casts to null, which ?? turns into an empty string. With several
            // matching identifiers, the first in document order is used.
            onixFichierInfo.SenderIdentifier = (string)onix.XPathSelectElement("Header/Sender/SenderIdentifier[SenderIDType='06']/IDValue") ?? string.Empty;
            onixFichierInfo.SenderName = (string)onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;
            onixFichierInfo.ContactName = string.Empty;
            onixFichierInfo.EmailAddress = string.Empty;

            string sentDateTime = (string)onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;

            DateTime result;
            // Only one exact layout is accepted: year, month and day, the letter T, hours and
            // minutes, then Z. The Z is matched as a literal under DateTimeStyles.None, so the
            // result has Unspecified kind. Any other layout, such as one with seconds or an
            // offset, leaves SentDateTime unset.
            if (!string.IsNullOrEmpty(sentDateTime) && DateTime.TryParseExact(sentDateTime, "yyyyMMdd'T'HHmm'Z'", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                onixFichierInfo.SentDateTime = result;
            }

            return onixFichierInfo;
        }

        /// <summary>
        /// Builds the identifiers, brand, category, file format and notification type for one
        /// Product element. code2IdFormatFichierDictionary is only passed on to
        /// Conversion.Liste175.
        /// </summary>
        public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
        {
            ONIXProductInfo onixProductInfo = new ONIXProductInfo();

            // Both identifier types match, and the first matching ProductIdentifier in document
            // order wins. The paper and general-public EANs below come from RelatedProduct entries
            // chosen by relation code.
            onixProductInfo.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;
            onixProductInfo.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;
            onixProductInfo.EANGrandPublic = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='31']/ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;

            // Values of 13 characters or fewer are kept as read, hyphens included. A longer value
            // loses its hyphens and is cut to its first 13 characters. For example,
            // "978-2-1234-5678-9" (17 characters) becomes "9782123456789".
            if (onixProductInfo.EANNumerique.Length > 13)
            {
                onixProductInfo.EANNumerique = onixProductInfo.EANNumerique.Replace("-", "").Substring(0, 13);
            }

            if (onixProductInfo.EANPapier.Length > 13)
            {
                onixProductInfo.EANPapier = onixProductInfo.EANPapier.Replace("-", "").Substring(0, 13);
            }

            if (onixProductInfo.EANGrandPublic.Length > 13)
            {
                onixProductInfo.EANGrandPublic = onixProductInfo.EANGrandPublic.Replace("-", "").Substring(0, 13);
            }

            // RecordReference is a direct child of the product. ValidateMouvement later requires
            // it to start with a fixed prefix.
            onixProductInfo.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;
            onixProductInfo.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName") ?? string.Empty;

            XElement xDescriptiveDetail = xProduct.Element("DescriptiveDetail");
            // Without DescriptiveDetail, this method does not set IdCategorie or IdFormatFichier.
            if (xDescriptiveDetail != null)
            {
                onixProductInfo.IdCategorie = Conversion.Liste150_Categories((string)xDescriptiveDetail.XPathSelectElement("ProductForm") ?? string.Empty);

                // Every ProductFormDetail value is passed along with the category computed just
                // above, so IdCategorie must be set before this call.
                onixProductInfo.IdFormatFichier = Conversion.Liste175((from x in xDescriptiveDetail.XPathSelectElements("ProductFormDetail") select (string)x).ToList(), code2IdFormatFichierDictionary, onixProductInfo.IdCategorie);
            }

            // Every product read by this helper is flagged visible and PNB, whatever its content.
            onixProductInfo.NonVisible = false;
            onixProductInfo.PNB = true;

            byte notificationType = 0;
            // TryParse sets the out value to 0 when it fails. A missing or non-byte
            // NotificationType therefore stores 0, which ValidateMouvement rejects. "03" parses to
            // 3.
            Byte.TryParse((string)xProduct.Element("NotificationType") ?? "0", out notificationType);
            onixProductInfo.NotificationType = notificationType;

            return onixProductInfo;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which sets IdEtat to Invalide. A
        /// movement that passes keeps its IdEtat unchanged. The EAN check reads the movement
        /// itself, while the later checks read productInfo and the movement's XML2.
        /// </summary>
        public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
        {
            if (string.IsNullOrEmpty(mouvement.EANNumerique))
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }

            //Mauvais préfixe
            if (!productInfo.Reference.StartsWith("EDEN"))
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }

            // A missing DescriptiveDetail gives an empty prefix; only the first ProductFormFeature
            // description is compared.
            string productPrefix = (string)mouvement.XML2.XPathSelectElement("DescriptiveDetail/ProductFormFeature/ProductFormFeatureDescription") ?? string.Empty;
            // The comparison is exact and case-sensitive, so any other text, even with surrounding
            // whitespace, makes the movement invalid.
            if (productPrefix != "PNBONLINE04") //EDEN utilise un nouveau code qui n'existe pas encore dans les tableaux national EDEN --> 20140519131511
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }

            //Type de notification
            if (productInfo.NotificationType != 02 && productInfo.NotificationType != 03)
            {
                // Reached for any notification type other than 2 or 3, including the 0 stored when
                // the element was missing or unparsable.
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Products from this sender have no sub-products here. The method returns null rather than
        /// an empty list, so callers have to handle null.
        /// </summary>
        public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
        {
            return null;
        }

        /// <summary>
        /// Returns an empty list when CollateralDetail is absent. Otherwise the first entry is the
        /// content type 15 resource link, or an empty string if there is none. Two built preview
        /// URLs follow when a content type 16 link exists.
        /// </summary>
        public override List<string> GetFeuilletageLinks(XElement xProduct)
        {
            List<string> feuilletageLinks = new List<string>();

            XElement xCollateralDetail = xProduct.Element("CollateralDetail");
            if (xCollateralDetail != null)
            {
                string linkPDF = (string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink") ?? string.Empty;
                string linkEPUB = (string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='16']/ResourceVersion/ResourceLink") ?? string.Empty;
                feuilletageLinks.Add(linkPDF);
                if (!string.IsNullOrEmpty(linkEPUB))
                {
                    // The last path segment of the EPUB link becomes the product segment of both
                    // URLs; a link whose last segment is 12345 yields 12345. If the link has no
                    // '/', LastIndexOf returns -1 and the whole link is used.
                    int cutStart = linkEPUB.LastIndexOf('/');
                    // The publisher identifier is read from the product, not from
                    // CollateralDetail. When it is missing, both URLs carry an empty publisher
                    // segment.
                    string publisherCode = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherIdentifier/IDValue") ?? string.Empty;
                    feuilletageLinks.Add(string.Format("http://www.edenlivres.fr/o/{0}/p/{1}/excerpt.epub", publisherCode, linkEPUB.Substring(cutStart + 1)));
                    feuilletageLinks.Add(string.Format("http://www.edenlivres.fr/o/{0}/p/{1}/excerpt.pdf", publisherCode, linkEPUB.Substring(cutStart + 1)));
                }
            }

            return feuilletageLinks;
        }

        /// <summary>
        /// Builds the ONIXData for one movement from its XML2 product element. Product info and
        /// titles come first, then images, preview links, résumé and physical data, then usage
        /// constraints, markets and prices from each ProductSupply. Accessibility labels are looked
        /// up in rdc, and edition notes are chosen last from the distributor agent. Of fichier only
        /// SenderName is read, and sousProducts is not used.
        /// </summary>
        public override ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement, List<ImportsFichiers_FichierONIXMouvement> sousProducts, ImportsFichiers_FichierONIX fichier, Dictionary<string, short> code2IdFormatFichierDictionary, Dictionary<string, int> code2IdLocaliteDictionary, Dictionary<string, int> code2IdDeviceDictionary, RefonteDataContext rdc)
        {
            ONIXData result = new ONIXData();

            XElement xProduct = mouvement.XML2;

            result.ProductInfo = LoadONIXProductInfo(xProduct, code2IdFormatFichierDictionary);
            result.TitreAuteurs = LoadTitreAuteurs(xProduct);

            result.Plateforme = fichier.SenderName;
            // ISBN13 accepts only type 15 identifiers, whereas EANNumerique also accepts type 03.
            result.ISBN13 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            result.ISBN10 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;

            XElement xDescriptiveDetail = xProduct.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            XElement xCollateralDetail = xProduct.Element("CollateralDetail");

            if (xCollateralDetail != null)
            {
                // Until a link containing "large" appears, ImageLink follows each link in turn;
                // after that it stays on the first large link. A later link containing both
                // "cover" and "large" replaces it and ends the loop. So small, large-a, medium
                // gives large-a; small, cover-large gives cover-large; with no large link the last
                // one is kept.
                bool largetFound = false;

                foreach (string link in from x in xCollateralDetail.XPathSelectElements("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion/ResourceLink") select (string)x)
                {
                    if (!largetFound)
                    {
                        result.ImageLink = link;
                    }

                    if (link.Contains("large"))
                    {
                        largetFound = true;
                    }

                    if (link.Contains("cover") && link.Contains("large"))
                    {
                        result.ImageLink = link;
                        break;
                    }
                }
            }

            // For this sender CouverturePourPapier is always false and MentionEdition is always
            // empty.
            result.CouverturePourPapier = false;

            result.FeuilletageLink = GetFeuilletageLinks(xProduct);

            // A product without CollateralDetail gets an empty résumé.
            result.Résumé = (string)xCollateralDetail?.XPathSelectElement("TextContent[TextType='03']/Text") ?? string.Empty; //03: résumé (MX149)

            result.MentionEdition = string.Empty;

            // A missing DescriptiveDetail is replaced by an empty element, so its fields read as
            // empty, as in LoadONIXProductInfo.
            result.Poids = Conversion.Poids((string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentValue") ?? "0", (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentUnit") ?? string.Empty);
            // Pagination is kept as raw text, taken only from an Extent whose type and unit both
            // match, and is empty otherwise.
            result.Pagination = (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue") ?? string.Empty;
            result.Description = (string)xDescriptiveDetail.XPathSelectElement("ProductFormDescription") ?? string.Empty;

            result.Protection = Conversion.Liste144((string)xDescriptiveDetail.Element("EpubTechnicalProtection") ?? string.Empty);

            // Each EpubUsageConstraint adds one usage to the list before its fields are filled.
            // Quantité is assigned only when Quantity parses as an int. TestCompletude checks a
            // null Quantité or Unité when the limitation is 2.
            result.Usages = new List<ONIXData.ONIXUsageData>();
            foreach (XElement xEpubUsageConstraint in xDescriptiveDetail.XPathSelectElements("EpubUsageConstraint"))
            {
                ONIXData.ONIXUsageData usage = new ONIXData.ONIXUsageData();
                result.Usages.Add(usage);
                usage.Utilisation = Conversion.Liste145((string)xEpubUsageConstraint.Element("EpubUsageType") ?? string.Empty);
                usage.Limitation = Conversion.Liste146((string)xEpubUsageConstraint.Element("EpubUsageStatus") ?? string.Empty);
                int quantite;
                if (Int32.TryParse((string)xEpubUsageConstraint.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out quantite))
                {
                    usage.Quantité = quantite;
                }
                usage.Unité = Conversion.Liste147((string)xEpubUsageConstraint.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
            }

            // Distributor and publisher-representative fields come only from the first
            // ProductSupply, but prices are collected from every ProductSupply.
            bool firstProductSupply = true;

            foreach (XElement xProductSupply in xProduct.Elements("ProductSupply"))
            {
                if (firstProductSupply)
                {
                    result.IdDistributeur = null;
                    result.Distributeur = (string)xProductSupply.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierName") ?? string.Empty;
                    result.CodeDistributeur = (string)xProductSupply.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierIdentifier[SupplierIDType='06']/IDValue") ?? string.Empty;
                    result.Diffuseur = (string)xProductSupply.XPathSelectElement("MarketPublishingDetail/PublisherRepresentative[AgentRole='08']/AgentName") ?? string.Empty;
                    result.CNUFDiffuseur = (string)xProductSupply.XPathSelectElement("MarketPublishingDetail/PublisherRepresentative[AgentRole='08']/AgentIdentifier[AgentIDType='06']/IDValue") ?? string.Empty;
                    firstProductSupply = false;
                }

                // Only type 04 prices are read. Each price becomes one market per recognised
                // country: CountriesIncluded is split on single spaces, and codes that
                // Conversion.Pays cannot map are dropped. For example, "FR BE XX" with XX unknown
                // gives two markets sharing the same currency, date, availability and price.
                foreach (XElement xPrice in xProductSupply.XPathSelectElements("SupplyDetail/Price[PriceType='04']"))
                {
                    List<int> idPaysList = new List<int>();

                    foreach (string geoCode in ((string)xPrice.XPathSelectElement("Territory/CountriesIncluded") ?? string.Empty).Split(' '))
                    {
                        int? idPays = Conversion.Pays(geoCode, code2IdLocaliteDictionary);

                        if (idPays != null)
                        {
                            idPaysList.Add(idPays.Value);
                        }
                    }

                    foreach (int id in idPaysList)
                    {
                        ONIXData.ONIXMarcheData marche = new ONIXData.ONIXMarcheData();

                        marche.IdPays = id;
                        marche.IdDevise = Conversion.Liste96_Devises((string)xPrice.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary);
                        // The publication date and availability are read again for each market.
                        // Availability is the first ProductAvailability in the whole
                        // ProductSupply, not one tied to this price.
                        marche.DateParution = Conversion.DateCourte((string)xProduct.XPathSelectElement("PublishingDetail/PublishingDate[PublishingDateRole='01']/Date"));
                        Disponibilite? disponibilite = Conversion.Liste54_65_Dispo((string)xProductSupply.XPathSelectElement("SupplyDetail/ProductAvailability"), false);
                        // A null availability leaves IdDisponibilite null, which TestCompletude
                        // reports as 5.
                        marche.IdDisponibilite = disponibilite.HasValue ? (byte?)disponibilite.Value.GetId() : null;

                        ONIXData.ONIXPrixData prix = new ONIXData.ONIXPrixData();
                        // This loop adds one price per market, and TestCompletude checks that
                        // price through Prix[0].
                        prix.IdTypePrix = TypePrix.IdPrixVente;
                        string priceAmount = (string)xPrice.XPathSelectElement("PriceAmount") ?? "0"; //Le priceAmount sera à "0" s'il n'y a pas de prix pour ce marché
                        decimal prixTTC = 0;
                        // Parsed with en-US rules, so "12.99" reads as 12.99. On failure prixTTC is left
                        // at 0, and TestCompletude then flags it as a missing price (6).
                        decimal.TryParse(priceAmount, NumberStyles.Currency, CultureInfo.GetCultureInfo("en-us"), out prixTTC);
                        prix.PrixTTC = prixTTC;
                        prix.TVA = null;
                        prix.PrixDateDebut = null;
                        prix.PrixDateFin = null;
                        marche.Prix.Add(prix);

                        marche.Url = string.Empty;

                        result.Marches.Add(marche);
                    }
                }
            }

            result.Accessibilites = new List<ONIXData.ONIXAccessData>();

            //Liste 196: Réservé Interop: Saisi manuel, mais Fenixx et l'Idee ont besoin de construire des codes dynamiques (par exemple, feniXX_took-01)
            //C'est pour cela qu'on a un code ONIX 99, et que le complement apporte le détail
            List<string> feniXXxPFFV = (from x in rdc.DescriptionPhysique_AccessLibelle where x.ComplementLibelle == true select x.CodeONIX).ToList();
            // feniXXxPFFV holds every CodeONIX whose label takes a complement, across all lists.
            // For a type 09 feature whose code is both in that set and found in list 196, the
            // feature description is copied into ComplementLibelle.
            foreach (XElement xInteropRequirements in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']"))
            {
                string interopCode = (string)xInteropRequirements.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(interopCode))
                {
                    // Codes that list 196 does not contain in the data context return null and are
                    // skipped.
                    ONIXData.ONIXAccessData access = BuildONIXDATA(rdc, "196", interopCode);
                    if (access != null)
                    {
                        if (feniXXxPFFV.Contains(interopCode))
                        {
                            access.ComplementLibelle = (string)xInteropRequirements.XPathSelectElement("ProductFormFeatureDescription") ?? string.Empty;
                        }
                        result.Accessibilites.Add(access);
                    }
                }
            }

            //Liste 143: List of Access (Onix5.0, GroupID=03) --> 20140519131511
            foreach (XElement xAccessRequirement in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']"))
            {
                string accessCode = (string)xAccessRequirement.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(accessCode))
                {
                    // List 143 entries are added the same way but never get a complement.
                    ONIXData.ONIXAccessData access = BuildONIXDATA(rdc, "143", accessCode);
                    if (access != null)
                    {
                        result.Accessibilites.Add(access);
                    }
                }
            }

            //Liste 81: Restrictions (Onix3.0, GroupID=07) --> 20140519131511
            foreach (XElement xProductContentType in xDescriptiveDetail.XPathSelectElements("ProductContentType"))
            {
                // ProductContentType values go to list 81 without an emptiness check, so an empty
                // value adds an entry only if the table holds an empty code.
                ONIXData.ONIXAccessData access = BuildONIXDATA(rdc, "81", xProductContentType.Value);
                if (access != null)
                {
                    result.Accessibilites.Add(access);
                }
            }

            // Requires at least one accessibility entry, and none with an empty code or code 08 or
            // 09. Entries with codes 10 and 08 give false, and so does an empty list.
            result.IsAccessible = result.Accessibilites != null
                                    && result.Accessibilites.Count > 0
                                    && !result.Accessibilites.Any(x => string.IsNullOrEmpty(x.CodeONIX)
                                                                   || x.CodeONIX == "08" //Motif de verrouillage exceptionnel, ou canal exclusif de distribution
                                                                   || x.CodeONIX == "09" //Restrictions pour l'utilisateur ou DRM
                                                                  );



            //Mentions pour l'édition numérique FeniXX ou pour la marque alternative Edilivre-AparisEditions
            if (result.Diffuseur.StartsWith("FeniXX"))
            {
                // Diffuseur is matched by prefix first. This one CNUF then selects an alternative
                // brand id and its note, and any other CNUF gets the generic reissue note.
                if (result.CNUFDiffuseur == "3019000270105")
                {
                    //L'Idée, marque Edilivre-AparisEditions
                    result.IdMarqueAlternative = 94314;
                    result.NoteEdition = "Précédemment paru sous ";
                }
                else
                {
                    result.NoteEdition = "Réédition numérique FeniXX";
                }
            }

            return result;
        }

        /// <summary>
        /// Looks up one label by list and code in DescriptionPhysique_AccessLibelle, and its group
        /// in DescriptionPhysique_AccessGroupe. Returns null when no label matches. Each field is a
        /// separate query, and SingleOrDefault throws if two labels share the same list and code,
        /// so that pair must be unique.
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
                // Both group queries use the IdGroupe assigned just above, so they must stay after
                // it. A group that is not found leaves LibelleGroupe null and RangGroupe at its
                // type's default.
                access.LibelleGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.LibelleGroupe).SingleOrDefault();
                access.RangGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.Rang).SingleOrDefault();
                return access;
            }

            return null;
        }

        /// <summary>Détermine si oui ou non, l'ONIX est incomplet pour l'ePub</summary>
        /// <returns>
        /// 0: pas de problème
        /// 1: aucun marché
        /// 2: marché: pays d'inclusion
        /// 3: marché: devise
        /// 4: marché: date de parution
        /// 5: marché: disponibilité
        /// 6: marché: prix
        /// 8: format, donc codification produit
        /// 9: utilisations
        /// </returns>
        public override byte TestCompletude(ONIXData onixData)
        {
            // The first failing check decides the result, in this order: file format for
            // downloadable files, then usages, then markets. So a product with no format and no
            // markets returns 8, not 1.
            if (onixData.ProductInfo.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger && onixData.ProductInfo.IdFormatFichier == null)
            {
                return 8;
            }

            // A kind 4 usage requires a kind 6 usage to be present as well. Usages {4} return 9,
            // while {4, 6} go on to the next checks.
            if (onixData.Usages.Any(u => u.Utilisation == 4))
            {
                if (!onixData.Usages.Any(u => u.Utilisation == 6))
                {
                    return 9;
                }

            }

            // Every kind 4 or 6 usage needs a limitation. With limitation 2 it also needs both a
            // quantity and a unit, as the next check shows.
            if (onixData.Usages.Any(u => (u.Utilisation == 6 || u.Utilisation == 4) && u.Limitation == null))
            {
                    return 9;
            }

            if (onixData.Usages.Any(u => (u.Utilisation == 6 || u.Utilisation == 4) && u.Limitation == 2 && (u.Quantité == null || u.Unité == null)))
            {
                return 9;
            }

            if (onixData.Marches.Count == 0)
            {
                return 1;
            }
            // Markets are checked one at a time, field by field, so the code returned belongs to
            // the first incomplete market. A price of exactly 0, including an amount that failed
            // to parse, returns 6.
            foreach (ONIXData.ONIXMarcheData marche in onixData.Marches)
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

                if (marche.Prix[0].PrixTTC == 0)
                {
                    return 6;
                }
            }

            return 0;
        }

        /// <summary>
        /// Takes the title and subtitle from the first TitleElement and adds one Auteur per
        /// Contributor. The name prefers PersonNameInverted. Otherwise it is built as "KeyNames,
        /// NamesBeforeKey", or KeyNames alone; KeyNames X with NamesBeforeKey Y gives "X, Y".
        /// </summary>
        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            TitreAuteurs titreAuteurs = new TitreAuteurs();

            titreAuteurs.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty;
            titreAuteurs.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty;
            titreAuteurs.Auteurs = new List<Auteur>();

            foreach (XElement xContributor in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                Auteur auteur = new Auteur();
                // CodeContribution drives the final sort. OrderBy is stable, so contributors with
                // the same code keep their document order.
                auteur.CodeContribution = Conversion.List17CodeContribution((string)xContributor.Element("ContributorRole") ?? string.Empty);

                auteur.NomPersonne = (string)xContributor.Element("PersonNameInverted") ?? string.Empty;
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

                // NomCollectivite is read separately from the person name, so a contributor may
                // carry both names, or neither.
                auteur.NomCollectivite = (string)xContributor.Element("CorporateName") ?? string.Empty;

                titreAuteurs.Auteurs.Add(auteur);
            }

            //Sort by codeContribution
            titreAuteurs.Auteurs = titreAuteurs.Auteurs.OrderBy(a => a.CodeContribution).ToList();

            return titreAuteurs;
        }
    }
}
