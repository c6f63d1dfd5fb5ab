/*
 * Reads one distributor's ONIX product records into the import model. LoadONIXFichierInfo builds
 * the file-level record from the header, and ValidateMouvement rejects movements without a digital
 * EAN. LoadONIX builds the full ONIXData for one product by calling LoadONIXProductInfo,
 * LoadTitreAuteurs, GetFeuilletageLinks and, for each accessibility feature, BuildONIXDATA.
 * TestCompletude then grades a finished ONIXData, so it needs LoadONIX's result with ProductInfo
 * and Marches filled. The class keeps no state of its own; lookup dictionaries, the data context
 * and the file record are passed in on each call.
 */
using SynoVex.Welnolia.Refonte.Constants;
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
    /// Distributor-specific override set of ONIXHelper; every method works only on its arguments
    /// and on the data context it is given.
    /// </summary>
    public class EdenHelper : ONIXHelper
    {
        /// <summary>
        /// Builds the file record from the header. The sender identifier, contact and email are
        /// always empty, and the distributor id is fixed rather than read from the XML.
        /// </summary>
        public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
        {
            var ord = new ONIXFichierInfo
            {
                ONIX = onix,
                SenderIdentifier = string.Empty,
                IdDistributeur = 76206, //Eden
                SenderName = ((string)onix.XPathSelectElement("Header/Sender/SenderName")) ?? string.Empty,
                ContactName = string.Empty,
                EmailAddress = string.Empty
            };

            // The timestamp must match the basic form with a literal T and Z exactly; any other
            // layout, or a missing element, leaves SentDateTime at its default. The Z is matched
            // as literal text, so the parsed value is not converted from UTC.
            string sSentDateTime = ((string)onix.XPathSelectElement("Header/SentDateTime")) ?? string.Empty;
            DateTime dtSentDateTime;
            if (!string.IsNullOrEmpty(sSentDateTime) && DateTime.TryParseExact(sSentDateTime, "yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtSentDateTime))
            {
                ord.SentDateTime = dtSentDateTime;
            }
            return ord;
        }

        /// <summary>
        /// The digital EAN is taken from identifier type '03' and, when that is absent or empty,
        /// from type '15'. The paper EAN uses the same fallback inside the related product with
        /// relation code '13'.
        /// </summary>
        public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
        {
            var xProdinf = new ONIXProductInfo
            {
                EANNumerique = ((string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03']/IDValue")) ?? string.Empty
            };
            if (string.IsNullOrEmpty(xProdinf.EANNumerique))
            {
                xProdinf.EANNumerique = ((string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue")) ?? string.Empty;
            }

            //ISBN Papier
            xProdinf.EANPapier = ((string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03']/IDValue")) ?? string.Empty;
            if (string.IsNullOrEmpty(xProdinf.EANPapier))
            {
                xProdinf.EANPapier = ((string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='15']/IDValue")) ?? string.Empty;
            }
            // Only values longer than 13 characters are normalised: hyphens are removed, then the
            // first 13 characters are kept. For example, "978-2-1234-5678-9" (17 characters)
            // becomes "9782123456789". A value of 13 characters or fewer is kept as read, hyphens
            // included.
            if (xProdinf.EANNumerique.Length > 13) xProdinf.EANNumerique = xProdinf.EANNumerique.Replace("-", "").Substring(0, 13);
            if (xProdinf.EANPapier.Length > 13) xProdinf.EANPapier = xProdinf.EANPapier.Replace("-", "").Substring(0, 13);

            xProdinf.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;
            xProdinf.Marque = ((string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName")) ?? string.Empty;
            // Without DescriptiveDetail, IdCategorie and IdFormatFichier keep their defaults.
            // TestCompletude then returns 8 because IdFormatFichier has no value.
            var xDesId = xProduct.Element("DescriptiveDetail");
            if (xDesId != null)
            {

                xProdinf.IdCategorie = Conversion.Liste150_Categories(((string)xDesId.XPathSelectElement("ProductForm")) ?? string.Empty);
                // The category is computed first because the format lookup takes it as an input,
                // along with every ProductFormDetail code in document order.
                xProdinf.IdFormatFichier = Conversion.Liste175(xDesId.XPathSelectElements("ProductFormDetail").Select(x => ((string)x)).ToList(), code2IdFormatFichierDictionary, 
                    xProdinf.IdCategorie);
            }
            xProdinf.NonVisible = false;
            xProdinf.PNB = false;
            byte b = 0;
            // A missing NotificationType becomes "0". A non-numeric value or one above 255 fails
            // TryParse, which also leaves b at 0.
            byte.TryParse(((string)xProduct.Element("NotificationType")) ?? "0", out b);
            xProdinf.NotificationType = b;
            return xProdinf;
        }

        /// <summary>
        /// The only check is that the movement itself carries a digital EAN; productInfo is not
        /// consulted. On failure the movement is marked invalid in place before false is returned.
        /// </summary>
        public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
        {
            if (string.IsNullOrEmpty(mouvement.EANNumerique))
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide; //Erreur fichier
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null rather than an empty list, so this format never yields sub-product
        /// references.
        /// </summary>
        public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
        {
            return null;
        }

        /// <summary>
        /// The list layout is positional. Index 0 is the cover link (content type '15') and index 1
        /// is the excerpt link (type '16'); either may be an empty string. Indexes 2 and 3 exist
        /// only when the excerpt link is non-empty. Without CollateralDetail the list is empty.
        /// </summary>
        public override List<string> GetFeuilletageLinks(XElement xProduct)
        {
            var list = new List<string>();
            var xCD = xProduct.Element("CollateralDetail");
            if (xCD != null)
            {
                var cover = ((string)xCD.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink")) ?? string.Empty;
                var excerpt = ((string)xCD.XPathSelectElement("SupportingResource[ResourceContentType='16']/ResourceVersion/ResourceLink")) ?? string.Empty;
                list.Add(cover);
                list.Add(excerpt);
                if (!string.IsNullOrEmpty(excerpt))
                {
                    // The text after the last '/' of the excerpt link becomes the product segment
                    // of both built links; for example, ".../abc/12345" gives "12345". With no
                    // '/', index is -1 and Substring(0) takes the whole link. A missing publisher
                    // identifier leaves an empty path segment.
                    var index = excerpt.LastIndexOf('/');
                    var publisherID = ((string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherIdentifier/IDValue")) ?? string.Empty;
                    list.Add(string.Format("http://www.edenlivres.fr/o/{0}/p/{1}/excerpt.epub", publisherID, excerpt.Substring(index + 1)));
                    list.Add(string.Format("http://www.edenlivres.fr/o/{0}/p/{1}/excerpt.pdf", publisherID, excerpt.Substring(index + 1)));
                }
            }

            return list;
        }

        /// <summary>
        /// mouvement.XML2 is the product element that every XPath query below starts from. The
        /// returned ONIXData is the input TestCompletude expects.
        /// </summary>
        public override ONIXData LoadONIX(
            ImportsFichiers_FichierONIXMouvement mouvement,
            List<ImportsFichiers_FichierONIXMouvement> sousProducts,
            ImportsFichiers_FichierONIX fichier,
            Dictionary<string, short> code2IdFormatFichierDictionary,
            Dictionary<string, int> code2IdLocaliteDictionary,
            Dictionary<string, int> code2IdDeviceDictionary,
            RefonteDataContext rdc
            )
        {
            var onix = new ONIXData();
            var xProduct = mouvement.XML2;

            onix.ProductInfo = LoadONIXProductInfo(xProduct, code2IdFormatFichierDictionary);
            onix.TitreAuteurs = LoadTitreAuteurs(xProduct);

            // Distributor identity comes from the stored file record, not from the product XML.
            onix.IdDistributeur = fichier.IdDistributeur;
            onix.CodeDistributeur = fichier.SenderIdentifier;
            onix.Plateforme = fichier.SenderName;

            // Unlike EANNumerique, ISBN13 reads only identifier type '15' and has no fallback to
            // '03'.
            onix.ISBN13 = ((string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue")) ?? string.Empty;
            onix.ISBN10 = ((string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue")) ?? string.Empty;
            // Missing sections are replaced by empty detached elements, so the queries below
            // simply find nothing instead of needing null checks.
            var xDesId = xProduct.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            var xColId = xProduct.Element("CollateralDetail") ?? new XElement("CollateralDetail");

            string ressourceLink = string.Empty;
            // The link of form '02' is preferred, with form '01' as fallback; the result may be
            // null. A product lacking CollateralDetail gets a null link.
            ressourceLink = (string)xColId.XPathSelectElement("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion[ResourceForm='02']/ResourceLink");
            if (string.IsNullOrEmpty(ressourceLink))
            {
                ressourceLink = (string)xColId.XPathSelectElement("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion[ResourceForm='01']/ResourceLink");
            }

            onix.ImageLink = ressourceLink;

            //Mention Edition
            onix.MentionEdition = string.Empty;
            // An edition note is produced only for numbers above 1; for example, "3" gives "3e
            // édition". A value of "1", a missing element (read as "0") or a non-numeric value
            // leaves MentionEdition empty.
            int iEdition;
            if (int.TryParse(((string)xProduct.XPathSelectElement("DescriptiveDetail/EditionNumber")) ?? "0", out iEdition))
            {
                if (iEdition > 1)
                    onix.MentionEdition = string.Format("{0}e édition", iEdition);
            }

            //Candidature Feniixx
            var supplyName = ((string)xProduct.XPathSelectElement("ProductSupply/MarketPublishingDetail/PublisherRepresentative[AgentRole='08']/AgentName")) ?? string.Empty;
            // The prefix test runs on the name of the representative with agent role '08'. Only
            // matching products get Diffuseur, CNUFDiffuseur and NoteEdition set.
            if (supplyName.StartsWith("FeniXX"))
            {
                onix.Diffuseur = supplyName;
                onix.CNUFDiffuseur = (string)xProduct.XPathSelectElement("ProductSupply/MarketPublishingDetail/PublisherRepresentative[AgentRole='08']/AgentIdentifier[AgentIDType='06']/IDValue") ?? string.Empty;
                onix.CouverturePourPapier = false; //Pas de couverture pour le papier, selon les spécifications
                // One specific agent identifier selects a fixed alternative brand id and its own
                // note text. Every other agent with the prefix gets the generic reissue note.
                if (onix.CNUFDiffuseur == "3019000270105") //CodeFeniXX Urban Poket
                {
                    onix.IdMarqueAlternative = 94314; //Urban Poket
                    onix.NoteEdition = "Précédemment paru sous ";
                }
                else
                {
                    onix.NoteEdition = "Réédition numérique FeniXX";
                }
            }
            else
            {
                // For other products the cover is used for the paper edition, and the
                // distributor-representative fields stay unset.
                onix.CouverturePourPapier = true;
            }

            #region Feuilletage
            onix.FeuilletageLink = GetFeuilletageLinks(xProduct);
            #endregion

            //Résumé
            onix.Résumé = ((string)xColId.XPathSelectElement("TextContent[TextType='03']/Text")) ?? string.Empty;

            //Poids
            var poidsAsString = (string)xDesId.XPathSelectElement("Extent[ExtentType='22']/ExtentValue");
            // NumberStyles.AllowDecimalPoint accepts only digits and a '.' point, so "350.5" gives
            // 350.5. A leading space, a sign or a comma makes the parse fail. A missing or
            // unparsable weight therefore ends as 0 in poids.
            if (poidsAsString == null) poidsAsString = " 0";
            decimal poids;
            decimal.TryParse(poidsAsString, NumberStyles.AllowDecimalPoint, CultureInfo.GetCultureInfo("en-US"), out poids);
            onix.Poids = poids;

            //Nombre de page Pagination 
            onix.Pagination = ((string)xDesId.XPathSelectElement("Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue")) ?? string.Empty;

            //Description Physique
            onix.Description = ((string)xDesId.XPathSelectElement("ProductFormDescription")) ?? string.Empty;

            //Encapsulation EpubTechnicalProtection
            onix.Protection = Conversion.Liste144((string)xDesId.Element("EpubTechnicalProtection") ?? string.Empty);

            //EpupUsageConstraint
            onix.Usages = new List<ONIXData.ONIXUsageData>();
            // Each usage constraint becomes one entry, in document order. Quantité is set only
            // when Quantity parses as an int; otherwise it keeps its default.
            foreach (var xElement in xDesId.XPathSelectElements("EpubUsageConstraint"))
            {
                var x = new ONIXData.ONIXUsageData();
                onix.Usages.Add(x);
                x.Utilisation = Conversion.Liste145((string)xElement.Element("EpubUsageType") ?? string.Empty);
                x.Limitation = Conversion.Liste146((string)xElement.Element("EpubUsageStatus") ?? string.Empty);
                int i;
                if (int.TryParse((string)xElement.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out i))
                    x.Quantité = i;
                x.Unité = Conversion.Liste147((string)xElement.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
            }

            #region Section productSupply

            // Every ProductSupply is read, but only its first SupplyDetail is used. Distributeur
            // keeps the first non-empty supplier name with role '06', because an empty result lets
            // a later block fill it.
            foreach (var xElement in xProduct.Elements("ProductSupply"))
            {
                var xSupDet = xElement.XPathSelectElement("SupplyDetail");
                if (xSupDet != null)
                {
                    if (string.IsNullOrEmpty(onix.Distributeur))
                    {
                        onix.Distributeur = ((string)xSupDet.XPathSelectElement("Supplier[SupplierRole='06']/SupplierName")) ?? string.Empty;
                    }

                    #region Traitement des prix
                    // Each price of type '04' yields one market per recognised code in the
                    // space-separated CountriesIncluded list. For example, "FR BE XX", where only
                    // FR and BE are in the dictionary, gives two markets carrying the same price.
                    // If no code is recognised, the else branch adds a single market with no
                    // country, which TestCompletude reports as 2.
                    foreach (var xPrice in xSupDet.XPathSelectElements("Price[PriceType='04']"))
                    {
                        List<int> targetCountries = new List<int>();
                        foreach (var x in (((string)xPrice.XPathSelectElement("Territory/CountriesIncluded")) ?? string.Empty).Split(' '))
                        {
                            int? pays = Conversion.Pays(x, code2IdLocaliteDictionary);
                            if (pays != null)
                            {
                                targetCountries.Add(pays.Value);

                            }
                        }

                        if (targetCountries.Count > 0)
                        {
                            foreach (var pays in targetCountries)
                            {
                                var marche = new ONIXData.ONIXMarcheData
                                {
                                    IdPays = pays,
                                    IdDevise = Conversion.Liste96_Devises((string)xPrice.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary),
                                    DateParution = Conversion.Liste67_55_Date((string)xSupDet.XPathSelectElement("SupplyDate[SupplyDateRole='08']/Date"))
                                };

                                // The flag is true when the publication date falls on or after the
                                // import day (date part only), that is, the product is not yet out
                                // or comes out that day. Availability conversion depends on it.
                                bool dateParution = marche.DateParution != null && fichier.ImportsFichiers_Fichier.QuandImport.Date <= marche.DateParution.Value;
                                var d = Conversion.Liste54_65_Dispo((string)xSupDet.XPathSelectElement("ProductAvailability"), dateParution);
                                // A null availability stays null; otherwise the enum value is
                                // mapped to its byte id.
                                marche.IdDisponibilite = d == null ? (byte?)null : d.Value.GetId();

                                var prix = new ONIXData.ONIXPrixData { IdTypePrix = Constants.Enregistrement.TypePrix.IdPrixVente };
                                var priceAmount = (string)xPrice.XPathSelectElement("PriceAmount") ?? "0";
                                decimal prixTTC;
                                //Gère le cas des prix qui terminent par un , et non un .
                                //Weird, c'est une décision d'Eden
                                if (priceAmount.IndexOf(',') != -1)
                                {
                                    // "12,99" contains a comma and is read with French culture as
                                    // 12.99; "12.99" is read with en-US as 12.99. A missing amount
                                    // becomes "0". Either a missing or an unparsable amount leaves
                                    // prixTTC at 0, which TestCompletude reports as 6.
                                    decimal.TryParse(priceAmount, NumberStyles.Currency, CultureInfo.GetCultureInfo("FR-fr"), out prixTTC);
                                }
                                else
                                {
                                    decimal.TryParse(priceAmount, NumberStyles.Currency, CultureInfo.GetCultureInfo("en-us"), out prixTTC);
                                }

                                prix.PrixTTC = prixTTC;
                                // Date role '14' gives the price start and role '15' gives the
                                // price end.
                                prix.PrixDateDebut = Conversion.Liste67_55_Date((string)xPrice.XPathSelectElement("PriceDate[PriceDateRole='14']/Date"));
                                prix.PrixDateFin = Conversion.Liste67_55_Date((string)xPrice.XPathSelectElement("PriceDate[PriceDateRole='15']/Date"));

                                marche.Prix.Add(prix);
                                // The market URL is the first supplier website with role '29',
                                // whatever the supplier's role.
                                marche.Url = ((string)xSupDet.XPathSelectElement("Supplier/Website[WebsiteRole='29']/WebsiteLink")) ?? string.Empty;
                                onix.Marches.Add(marche);
                            }
                        }
                        else
                        {
                            // Same construction as the per-country branch, but IdPays is left
                            // unset because no listed country was recognised.
                            var marche = new ONIXData.ONIXMarcheData
                            {
                                IdDevise = Conversion.Liste96_Devises((string)xPrice.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary),
                                DateParution = Conversion.Liste67_55_Date((string)xSupDet.XPathSelectElement("SupplyDate[SupplyDateRole='08']/Date"))
                            };

                            bool dateParution = marche.DateParution != null && fichier.ImportsFichiers_Fichier.QuandImport.Date <= marche.DateParution.Value;
                            var d = Conversion.Liste54_65_Dispo((string)xSupDet.XPathSelectElement("ProductAvailability"), dateParution);
                            marche.IdDisponibilite = d == null ? (byte?)null : d.Value.GetId();

                            var prix = new ONIXData.ONIXPrixData { IdTypePrix = Constants.Enregistrement.TypePrix.IdPrixVente };
                            var priceAmount = (string)xPrice.XPathSelectElement("PriceAmount") ?? "0";
                            decimal prixTTC;
                            //Gère le cas des prix qui terminent par un , et non un .
                            //Weird, c'est une décision d'Eden
                            if (priceAmount.IndexOf(',') != -1)
                            {
                                // Same comma rule as the per-country branch: French culture when a
                                // comma is present, en-US otherwise.
                                decimal.TryParse(priceAmount, NumberStyles.Currency, CultureInfo.GetCultureInfo("FR-fr"), out prixTTC);
                            }
                            else
                            {
                                decimal.TryParse(priceAmount, NumberStyles.Currency, CultureInfo.GetCultureInfo("en-us"), out prixTTC);
                            }
                            prix.PrixTTC = prixTTC;
                            prix.PrixDateDebut = Conversion.Liste67_55_Date((string)xPrice.XPathSelectElement("PriceDate[PriceDateRole='14']/Date"));
                            prix.PrixDateFin = Conversion.Liste67_55_Date((string)xPrice.XPathSelectElement("PriceDate[PriceDateRole='15']/Date"));
                            marche.Prix.Add(prix);
                            marche.Url = ((string)xSupDet.XPathSelectElement("Supplier/Website[WebsiteRole='29']/WebsiteLink")) ?? string.Empty;
                            onix.Marches.Add(marche);
                        }
                    }
                    #endregion
                }
            }
          

            #endregion

            #region Accessibilites
            // Accessibility entries are appended in a fixed order: features of type '09', then
            // type '12', then ProductContentType values. Codes with no matching row in the label
            // table are dropped.
            onix.Accessibilites = new List<ONIXData.ONIXAccessData>();
            // Loaded once before the loop: the codes whose label accepts a free-text complement,
            // taken from the feature description.
            var complements = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ComplementLibelle == true).Select(x => x.CodeONIX).ToList();
            foreach (var xElement in xDesId.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']"))
            {
                var codeONIX = ((string)xElement.XPathSelectElement("ProductFormFeatureValue")) ?? string.Empty;
                if (!string.IsNullOrEmpty(codeONIX))
                {
                    // List "196" is queried for type '09' features; only codes found in
                    // complements receive the description text.
                    var access = BuildONIXDATA(rdc, "196", codeONIX); //Attention il s'agit des compléments qui peuvent en sus avoir un complément
                    if (access != null)
                    {
                        if (complements.Contains(codeONIX))
                        {
                            access.ComplementLibelle = ((string)xElement.XPathSelectElement("ProductFormFeatureDescription")) ?? string.Empty;
                        }
                        onix.Accessibilites.Add(access);
                    }
                }
            }
            foreach (var xElement in xDesId.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']"))
            {
                var codeONIX = ((string)xElement.XPathSelectElement("ProductFormFeatureValue")) ?? string.Empty;
                if (!string.IsNullOrEmpty(codeONIX))
                {
                    // Type '12' features are looked up in list "143" and never receive a
                    // complement.
                    var access = BuildONIXDATA(rdc, "143", codeONIX);
                    if (access != null)
                    {
                        onix.Accessibilites.Add(access);
                    }
                }
            }
            foreach (var xElement in xDesId.XPathSelectElements("ProductContentType"))
            {
                // The raw content-type value is passed without an emptiness check, so an empty
                // value is kept only if the table holds an empty code for list "81".
                var access = BuildONIXDATA(rdc, "81", xElement.Value);
                if (access != null)
                {
                    onix.Accessibilites.Add(access);
                }
            }

            // Accessible only when at least one entry exists and none has an empty code or code
            // "08" or "09", across all three lists. For example, codes {"10","11"} give true,
            // {"10","09"} give false, and no entries give false.
            onix.IsAccessible = onix.Accessibilites != null && onix.Accessibilites.Count > 0 && onix.Accessibilites.Any(x =>
                string.IsNullOrEmpty(x.CodeONIX) || x.CodeONIX == "08" || x.CodeONIX == "09") == false;
            #endregion

            return onix;
        }

        /// <summary>
        /// Returns null when the (list, code) pair is absent from the label table. Otherwise each
        /// field is read by its own query. SingleOrDefault throws if more than one row matches, so
        /// each pair must be unique in the table. Group label and rank come from the group table by
        /// IdGroupe and keep their defaults if no group matches.
        /// </summary>
        private ONIXData.ONIXAccessData BuildONIXDATA(RefonteDataContext rdc, string listeONIX, string codeONIX)
        {
            if (rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).ToList().Count > 0)
            {
                var access = new ONIXData.ONIXAccessData();
                access.CodeONIX = codeONIX;
                access.IdGroupe = rdc.DescriptionPhysique_AccessLibelle
                    .Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.IdGroupe).SingleOrDefault();
                access.IdLibelle = rdc.DescriptionPhysique_AccessLibelle
                    .Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Id).SingleOrDefault();
                access.Libelle = rdc.DescriptionPhysique_AccessLibelle
                    .Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Libelle).SingleOrDefault();
                access.RangLibelle = rdc.DescriptionPhysique_AccessLibelle
                    .Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Rang).SingleOrDefault();
                access.LibelleGroupe = rdc.DescriptionPhysique_AccessGroupe
                    .Where(x => x.Id == access.IdGroupe).Select(x => x.LibelleGroupe).SingleOrDefault();
                access.RangGroupe = rdc.DescriptionPhysique_AccessGroupe
                    .Where(x => x.Id == access.IdGroupe).Select(x => x.Rang).SingleOrDefault();
                return access;
            }
            return null;
        }

        /// <summary>
        /// Checks run in a fixed priority and the first failure decides the code. The file format
        /// is checked before any market. Markets are checked in list order, each field in turn, and
        /// only the first price of each market is examined. For example, two markets where the
        /// second lacks a currency give 3, and a zero first price gives 6.
        /// </summary>
        public override byte TestCompletude(ONIXData onixData)
        {
            //Test vérifie que les infos obligatoires soit présentes
            if (!onixData.ProductInfo.IdFormatFichier.HasValue)
            {
                return 8; //Total = TXT
            }
            // Il n'y a aucune nomenclature de marché
            if (onixData.Marches.Count == 0)
            {
                return 1; //Incomplet
            }
            else
            {
                foreach (var marche in onixData.Marches)
                {
                    if (!marche.IdPays.HasValue)
                    {
                        return 2; //Incomplet - PAYS Manquant
                    }

                    if (!marche.IdDevise.HasValue)
                    {
                        return 3; //Incomplet - Devise Manquante
                    }

                    if (!marche.DateParution.HasValue)
                    {
                        return 4; //Incomplet - Date Parution Manquante
                    }

                    if (!marche.IdDisponibilite.HasValue)
                    {
                        return 5; //Incomplet - Disponibilité Manquante
                    }

                    //Prix en premier prix
                    if (marche.Prix[0].PrixTTC == Decimal.Zero)
                    {
                        return 6; //Incomplet - Prix Manquant
                    }

                }
            }
            return 0; //Complet
        }

        /// <summary>
        /// Title and subtitle come from the first matching TitleElement. Contributors keep their
        /// name in inverted form plus any corporate name.
        /// </summary>
        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            var titreAuteurs = new TitreAuteurs
            {
                Titre = ((string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText")) ?? string.Empty,
                SousTitre = ((string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle")) ?? string.Empty,
                Auteurs = new List<Auteur>()
            };

            // Every Contributor element becomes an author, even one with neither a person nor a
            // corporate name.
            var contributors = xProduct.XPathSelectElements("DescriptiveDetail/Contributor");
            foreach (var xElement in contributors)
            {
                var auteur = new Auteur
                {
                    CodeContribution = Conversion.List17CodeContribution((string)xElement.Element("ContributorRole") ?? string.Empty),
                    NomPersonne = (string)xElement.Element("PersonNameInverted") ?? string.Empty,
                    NomCollectivite = (string)xElement.Element("CorporateName") ?? string.Empty
                };
                titreAuteurs.Auteurs.Add(auteur);
            }
            // OrderBy is a stable sort, so contributors with equal contribution codes keep their
            // document order.
            titreAuteurs.Auteurs = titreAuteurs.Auteurs.OrderBy(a => a.CodeContribution).ToList();
            return titreAuteurs;
        }
    }
}
