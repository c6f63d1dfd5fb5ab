/*
 * Maps one distributor's ONIX 3 XML feed into the import data contracts. LoadONIXFichierInfo reads
 * the file header and looks up the distributor in the database by a fixed GLN. For each movement,
 * LoadONIX calls LoadONIXProductInfo, LoadTitreAuteurs and GetFeuilletageLinks, then fills
 * identifiers, description, usage rules, priced markets, accessibility keys from database lookups,
 * and per-part data for multi-format products. GetSousProductsReference treats a product as
 * multi-format only when it has two or more ProductPart elements, and that choice drives the
 * category. ValidateMouvement and TestCompletude return the rejection state or code for a movement
 * or its loaded data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Xml.Linq;
using System.Xml.XPath;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    /// <summary>
    /// Traitement des données ONIX fournies par le distributeur Dilicom Immatériel (distribution de livres numériques)
    /// </summary>
    public class DilicomImmaterielHelper : ONIXHelper
    {
        /// <summary>
        /// Code distributeur (GLN)
        /// </summary>
        const string codeDistributeur = "3012410001000";

        /// <summary>
        /// Remplissage du header
        /// </summary>
        public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
        {
            ONIXFichierInfo info = new ONIXFichierInfo();

            info.ONIX = onix;

            // distributeur
            var dc = rdc.Societe_DepartementCommercial.SingleOrDefault(x => x.CnufDistributeur == codeDistributeur);
            // SingleOrDefault throws if several departments share this GLN. When none matches,
            // only Error is set and IdDistributeur keeps its default, but the header fields below
            // are still read.
            if (dc == null)
                info.Error = "Pas d'identifiant distributeur valide";
            else
                info.IdDistributeur = dc.IdActeurJuridique;

            // XPath paths are relative to the ONIX root element. Casting a missing XElement to
            // string gives null, so every absent header field becomes an empty string rather than
            // null. ContactName and EmailAddress are never read from the file.
            info.SenderIdentifier = (string)onix.XPathSelectElement("Header/Sender/SenderIdentifier[SenderIDType='06']/IDValue") ?? string.Empty;
            info.SenderName = (string)onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;
            info.ContactName = string.Empty;
            info.EmailAddress = string.Empty;
            // The exact format has minute precision with a literal T and Z. Because the Z is
            // quoted and DateTimeStyles.None is used, no time-zone conversion happens. A value
            // with seconds, an offset or any other shape is skipped silently, and SentDateTime
            // keeps its default.
            var SentDateTime = (string)onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;
            DateTime dt;
            // 20140901T1153Z
            if (!string.IsNullOrEmpty(SentDateTime) && DateTime.TryParseExact(SentDateTime, "yyyyMMdd'T'HHmm'Z'", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                info.SentDateTime = dt;
            return info;
        }

        /// <summary>
        /// Reads only the identity and classification fields of a product. LoadONIX reuses it as
        /// the first step of the full load.
        /// </summary>
        public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
        {
            ONIXProductInfo info = new ONIXProductInfo();

            // The digital EAN is the ProductIDType 03 identifier. When it is longer than 13
            // characters, hyphens are stripped and the first 13 characters kept. A 13-character
            // value with hyphens is left as is, and Substring throws if fewer than 13 characters
            // remain after stripping.
            info.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
            // The print EAN comes from the related product with relation code 13, not from the
            // product's own identifiers.
            info.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
            // cas avec le tiret erroné (format numérique ? longueur ?)
            if (info.EANNumerique.Length > 13)
                info.EANNumerique = info.EANNumerique.Replace("-", string.Empty).Substring(0, 13);
            // The print EAN is only truncated, with no hyphen removal, so "978-2-00-000000-0"
            // becomes "978-2-00-0000".
            if (info.EANPapier.Length > 13)
                info.EANPapier = info.EANPapier.Substring(0, 13);

            info.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;

            info.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName") ?? string.Empty;
            // Without DescriptiveDetail, IdCategorie and IdFormatFichier keep their default
            // values.
            var xDescriptiveDetail = xProduct.Element("DescriptiveDetail");
            if (xDescriptiveDetail != null)
            {
                // A non-null part list means at least two ProductPart elements, which forces the
                // multi-format category. A single part or none falls back to mapping ProductForm.
                if (GetSousProductsReference(xDescriptiveDetail) != null)
                    info.IdCategorie = Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat;
                else
                    info.IdCategorie = Conversion.Liste150_Categories((string)xDescriptiveDetail.XPathSelectElement("ProductForm") ?? string.Empty);
                // All ProductFormDetail values are passed together, with the chosen category, so
                // the mapping can depend on both.
                info.IdFormatFichier = Conversion.Liste175(xDescriptiveDetail.XPathSelectElements("ProductFormDetail").Select(x => (string)x).ToList(), code2IdFormatFichierDictionary, info.IdCategorie);
            }

            // This import never marks products as hidden or PNB. Both flags are fixed to false.
            info.NonVisible = false; // uniquement sur les commandes
            info.PNB = false;
            byte notificationType = 0;
            // A missing element parses "0". Non-numeric or out-of-range text such as "300" fails
            // TryParse, which also leaves 0.
            byte.TryParse((string)xProduct.Element("NotificationType") ?? "0", out notificationType);
            info.NotificationType = notificationType;
            return info;
        }

        /// <summary>
        /// Rejects a movement by setting IdEtat to Invalide and returning false. The emptiness test
        /// reads EANNumerique, while the prefix test reads EANNumeriqueONIX. Example: an ONIX EAN
        /// starting with "3" is rejected, one starting with "978" passes.
        /// </summary>
        public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
        {
            // pas d'EAN
            if (string.IsNullOrEmpty(mouvement.EANNumerique))
            {
                mouvement.IdEtat = FichierONIXEtatMouvement.Invalide;
                return false;
            }
            // cas des EAN erronés des sous éditeurs
            else if (mouvement.EANNumeriqueONIX.StartsWith("3"))
            {
                mouvement.IdEtat = FichierONIXEtatMouvement.Invalide;
                return false;
            }
            return true;
        }

        public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
        {
            // XML2 holds the Product element. A missing DescriptiveDetail passes null on, and the
            // private overload then returns null.
            var xDescriptiveDetail = mouvement.XML2.Element("DescriptiveDetail");
            return GetSousProductsReference(xDescriptiveDetail);
        }

        /// <summary>
        /// Builds the component references used to find sub-products. Each ProductPart's type 01
        /// identifier, or "??" when absent, gets a fixed prefix. Example: parts A, B and one
        /// without an identifier give three references ending in A, B and ??. A single part returns
        /// null, so the product is not treated as multi-format.
        /// </summary>
        private List<string> GetSousProductsReference(XElement xDescriptiveDetail)
        {
            List<string> references = null;
            if (xDescriptiveDetail != null)
                // recherche des composants via les ProductPart
                references = xDescriptiveDetail.Elements("ProductPart").Select(xDetail => (string)xDetail.XPathSelectElement("ProductIdentifier[ProductIDType='01']/IDValue") ?? "??").Select(s => "immateriel.fr-" + s).ToList();
            if (references == null || references.Count <= 1)
                return null;
            return references;
        }

        /// <summary>
        /// Returns an empty list when there is no CollateralDetail. Otherwise it returns exactly
        /// two entries: index 0 for type 15 and index 1 for type 16. An empty string keeps a
        /// position when that resource is missing. Only the first matching resource of each type is
        /// read.
        /// </summary>
        public override List<string> GetFeuilletageLinks(XElement xProduct) 
        {
            List<string> feuilletageLink = new List<string>();
            // CollateralDetail
            var xCollateralDetail = xProduct.Element("CollateralDetail");
            if (xCollateralDetail != null)
            {
            // type 15 : liens de feuilletage
                feuilletageLink.Add((string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink") ?? string.Empty);
            // type 16 : lient de highlights
                feuilletageLink.Add((string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='16']/ResourceVersion/ResourceLink") ?? string.Empty);
            }
            return feuilletageLink;
        }

        public override ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement, List<ImportsFichiers_FichierONIXMouvement> sousProducts, ImportsFichiers_FichierONIX fichier, Dictionary<string, short> code2IdFormatFichierDictionary, Dictionary<string, int> code2IdLocaliteDictionary, Dictionary<string, int> code2IdDeviceDictionary, RefonteDataContext rdc)
        {
            // lien ERL : http://www.editeur.org/files/ONIX%203/ONIX_for_books_Release_3-0_reference_structure.xlsx
            ONIXData data = new ONIXData();

            // Every read below is relative to this Product element.
            var xProduct = mouvement.XML2;

            data.ProductInfo = LoadONIXProductInfo(xProduct, code2IdFormatFichierDictionary);
            data.TitreAuteurs = LoadTitreAuteurs(xProduct);
            data.IdDistributeur = fichier.IdDistributeur;
            data.CodeDistributeur = codeDistributeur;
            // The platform name is the header SenderName stored on the file, not a value from the
            // product.
            data.Plateforme = fichier.SenderName;

            // ISBN
            data.ISBN13 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            data.ISBN10 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;

            // détails descriptifs
            var xDescriptiveDetail = xProduct.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            var xCollateralDetail = xProduct.Element("CollateralDetail");

            if (xCollateralDetail != null)
            {
                // image de couverture, Texte peut-être important, voir SupportingResource[ResourceContentType='01'] (1 : front cover)
                data.ImageLink = (string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion[ResourceForm='02']/ResourceLink") ?? string.Empty;
            }
           
            // Always true for this feed, whatever the file contains.
            data.CouverturePourPapier = true;

            // feuilletage (type 15 et 16)

            data.FeuilletageLink = GetFeuilletageLinks(xProduct);

            // résumé
            data.Résumé = xCollateralDetail != null ? (string)xCollateralDetail.XPathSelectElement("TextContent[TextType='03']/Text") ?? string.Empty : string.Empty;
            // The edition mention is built only from EditionNumber. Any other edition text in the
            // file is ignored.
            data.MentionEdition = string.Empty; // pas de correspondance, calcul ?
            int edition;
            // Example: EditionNumber 3 gives "3e édition". A value of 1, a missing element or
            // non-numeric text leaves the mention empty.
            if (int.TryParse((string)xProduct.XPathSelectElement("DescriptiveDetail/EditionNumber") ?? "0", out edition) && edition > 1)
                data.MentionEdition = string.Format("{0}e édition", edition);

            // A missing DescriptiveDetail is replaced by an empty element, so its fields read as
            // empty, as in LoadONIXProductInfo.
            data.Poids = Conversion.Poids((string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentValue") ?? "0", (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentUnit") ?? string.Empty);

            // pagination
            data.Pagination = (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue") ?? string.Empty;

            // protection, description, accessibilité et usage
            data.Description = (string)xDescriptiveDetail.Element("ProductFormDescription") ?? string.Empty;

            // DRM
            data.Protection = Conversion.Liste144((string)xDescriptiveDetail.Element("EpubTechnicalProtection") ?? string.Empty);

            // usages
            data.Usages = new List<ONIXData.ONIXUsageData>();
            // Each EpubUsageConstraint becomes one usage entry. It is added to the list first and
            // then filled.
            foreach (XElement xUsage in xDescriptiveDetail.XPathSelectElements("EpubUsageConstraint"))
            {
                var usageData = new ONIXData.ONIXUsageData();
                data.Usages.Add(usageData);

                usageData.Utilisation = Conversion.Liste145((string)xUsage.Element("EpubUsageType") ?? string.Empty);
                usageData.Limitation = Conversion.Liste146((string)xUsage.Element("EpubUsageStatus") ?? string.Empty);
                int quantité;
                // Quantité is set only when the limit quantity parses as an int. Otherwise it
                // keeps the default of ONIXUsageData.
                if (int.TryParse((string)xUsage.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out quantité))
                    usageData.Quantité = quantité;
                usageData.Unité = Conversion.Liste147((string)xUsage.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
            }

            // marchés voir l'import de Dilicom ONIX (ex: 9782224016923)
            // en cas de plusieurs Product suppply alors pour le même acteur ?!!!
            foreach (XElement xProductSupply in xProduct.Elements("ProductSupply"))
            {
                // The distributor name comes from the first ProductSupply whose supplier with role
                // 06 has a name. Later supplies are read only while the name is still empty.
                if (string.IsNullOrEmpty(data.Distributeur))
                    data.Distributeur = (string)xProductSupply.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierName") ?? string.Empty;
                // Despite its name, each xSupplyDetail is a Price element of type 04. Every such
                // price produces its own set of markets.
                foreach (XElement xSupplyDetail in xProductSupply.XPathSelectElements("SupplyDetail/Price[PriceType='04']")) 
                {
                    List<int> localités = new List<int>();
                    // The territory is read from the enclosing ProductSupply, so every price in
                    // the same supply gets the same localities.
                    string regionsIncluded = (string)xProductSupply.XPathSelectElement("Market/Territory/RegionsIncluded") ?? string.Empty;
                    // Only the exact text "WORLD" maps to the whole-world locality. Any other
                    // region code goes through the locality dictionary.
                    if (regionsIncluded == "WORLD")
                        localités.Add(Constants.Global.Localite.IdMondeEntier);
                    else
                    {
                        int? id = Conversion.Pays(regionsIncluded, code2IdLocaliteDictionary);
                        if (id != null)
                            localités.Add(id.Value);
                    }
                    // Countries are read only when no region produced a locality.
                    if (localités.Count == 0)
                    {
                        string countriesIncluded = (string)xProductSupply.XPathSelectElement("Market/Territory/CountriesIncluded") ?? string.Empty;
                        // Codes are split on single spaces. Example: "FR BE XX" gives three
                        // lookups, and an unknown code is dropped. An empty value gives one lookup
                        // of an empty string.
                        string[] splittedContriesIncluded = countriesIncluded.Split(' ');
                        foreach (string sPays in splittedContriesIncluded)
                        {
                            int? id = Conversion.Pays(sPays, code2IdLocaliteDictionary);
                            if (id != null)
                                localités.Add(id.Value);
                        }
                    }

                    // Builds one market per locality for each price. Example: two type 04 prices
                    // in a supply listing three countries give six markets.
                    foreach (int idPays in localités)
                    {
                        var jdev = new ONIXData.ONIXMarcheData();
                        jdev.IdPays = idPays;
                        // The currency comes from the Price element. The publication date comes
                        // from the supply's market publishing detail.
                        jdev.IdDevise = Conversion.Liste96_Devises((string)xSupplyDetail.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary);
                        jdev.DateParution = Conversion.Liste67_55_Date((string)xProductSupply.XPathSelectElement("MarketPublishingDetail/MarketDate[MarketDateRole='01']/Date"));
                        // XPathSelectElement returns only the first SupplyDetail's availability.
                        // An unmapped value leaves IdDisponibilite null, which TestCompletude
                        // rejects.
                        var disponibilite = Conversion.Liste54_65_Dispo((string)xProductSupply.XPathSelectElement("SupplyDetail/ProductAvailability"), false);
                        jdev.IdDisponibilite = disponibilite.HasValue ? (byte?)disponibilite.Value.GetId() : null;
                        var jp = new ONIXData.ONIXPrixData();
                        jp.IdTypePrix = Constants.Enregistrement.TypePrix.IdPrixVente;
                        decimal v;
                        // Parsed with en-US rules and the Currency style, so "1,299.00" reads as
                        // 1299. A missing or unparsable amount leaves v at 0, which TestCompletude
                        // rejects as having no TTC price.
                        decimal.TryParse((string)xSupplyDetail.XPathSelectElement("PriceAmount") ?? "0", NumberStyles.Currency, CultureInfo.GetCultureInfo("en-us"), out v);
                        jp.PrixTTC = v;
                        // TVA is set only when the tax rate parses. Reusing v does no harm because
                        // PrixTTC has already been copied.
                        if (decimal.TryParse((string)xSupplyDetail.XPathSelectElement("Tax/TaxRatePercent") ?? string.Empty, NumberStyles.Currency, CultureInfo.GetCultureInfo("en-us"), out v))
                            jp.TVA = v;
                        // Date role 14 gives the price start and role 15 the price end. Missing
                        // dates are passed to the converter as null.
                        jp.PrixDateDebut = Conversion.Liste67_55_Date((string)xSupplyDetail.XPathSelectElement("PriceDate[PriceDateRole='14']/Date"));
                        jp.PrixDateFin = Conversion.Liste67_55_Date((string)xSupplyDetail.XPathSelectElement("PriceDate[PriceDateRole='15']/Date"));
                        // Each market holds exactly one price, which TestCompletude relies on when
                        // it reads Prix[0].
                        jdev.Prix.Add(jp);
                        // The URL is taken from the first supplier website with role 29 in the
                        // supply's first matching SupplyDetail.
                        jdev.Url = (string)xProductSupply.XPathSelectElement("SupplyDetail/Supplier/Website[WebsiteRole='29']/WebsiteLink") ?? string.Empty;
                        data.Marches.Add(jdev);
                    }
                }
            }

            data.Accessibilites = new List<ONIXData.ONIXAccessData>();
            // Lists the ONIX codes whose label gets a complement taken from the file. Only the
            // code is compared, whatever ONIX list the row belongs to.
            List<string> complementLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ComplementLibelle == true).Select(x => x.CodeONIX).ToList();

            // code 09 (type 196) : complément libelle dans la clé
            foreach (XElement xProductFormFeature09 in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']"))
            {
                // An empty feature value is skipped, and codes with no matching label row are
                // skipped too, because BuildONIXDATA returns null for them.
                string codeAccessibilite = (string)xProductFormFeature09.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(codeAccessibilite))
                {
                    // Feature type 09 is looked up in label list 196. For flagged codes, the
                    // feature description is kept as the label complement.
                    var jonixKey = BuildONIXDATA(rdc, "196", codeAccessibilite);
                    if (jonixKey != null)
                    {
                        if (complementLibelle.Contains(codeAccessibilite))
                            jonixKey.ComplementLibelle = (string)xProductFormFeature09.XPathSelectElement("ProductFormFeatureDescription") ?? string.Empty;
                        data.Accessibilites.Add(jonixKey);
                    }
                }
            }

            // 12 (type 143) accessibilité : hasBlind (a priori)
            foreach (XElement xProductFormFeature12 in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']"))
            {
                string codeAccessibilite = (string)xProductFormFeature12.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(codeAccessibilite))
                {
                    // Feature type 12 is looked up in label list 143. Here no complement is kept.
                    var jonixKey = BuildONIXDATA(rdc, "143", codeAccessibilite);
                    if (jonixKey != null)
                        data.Accessibilites.Add(jonixKey);
                }
            }

            // type 81
            foreach (XElement xProductContentType in xDescriptiveDetail.XPathSelectElements("ProductContentType"))
            {
                // Each ProductContentType value is looked up in label list 81 as is, with no
                // emptiness check. An unknown code adds nothing.
                var jonixKey = BuildONIXDATA(rdc, "81", xProductContentType.Value);
                if (jonixKey != null)
                    data.Accessibilites.Add(jonixKey);
            }

            // calcul isAccessible, c'est à dire si le livre contient des clés d'accessibilité
            data.IsAccessible = data.Accessibilites != null && data.Accessibilites.Count > 0 && !data.Accessibilites.Any(x => string.IsNullOrEmpty(x.CodeONIX) || x.CodeONIX == "08" || x.CodeONIX == "09");
            
            // sousProducts
            if (sousProducts.Any())
            {
                // seul les productpart match avec les sousproducts bien non l'ordre inverse !!!
               var productParts = xDescriptiveDetail.Elements("ProductPart").ToList();
                // Parts and sub-product movements are paired by position. Example: three
                // ProductPart elements and two sub-products give two entries, and the third part
                // is ignored.
                for (int i = 0; i < Math.Min(productParts.Count, sousProducts.Count); i++)
                {
                    var xpart = productParts[i];
                    var xDetail = sousProducts[i].XML2;
                    // Per-product details come from the sub-product's own record. A missing
                    // DescriptiveDetail is replaced by an empty element.
                    var xsousDescriptiveDetail = xDetail.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
                    var sousData = new ONIXData.ONIXSousProductData();

                    // The EAN comes from the sub-product record, while IdSousProduct is the part's
                    // type 01 identifier in the parent.
                    sousData.EANNumerique = (string)xDetail.XPathSelectElement("ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;
                    sousData.IdSousProduct = (string)xpart.XPathSelectElement("ProductIdentifier[ProductIDType='01']/IDValue") ?? string.Empty;
                    // Protection comes from the sub-product's own DescriptiveDetail, not from the
                    // parent's ProductPart.
                    sousData.Protection = Conversion.Liste144((string)xsousDescriptiveDetail.XPathSelectElement("EpubTechnicalProtection") ?? string.Empty);
                    // Category, file format and description come from the ProductPart in the
                    // parent record, following the same mapping as the parent product.
                    sousData.IdCategorie = Conversion.Liste150_Categories((string)xpart.XPathSelectElement("ProductForm") ?? string.Empty);
                    sousData.IdFormatFichier = Conversion.Liste175(xpart.XPathSelectElements("ProductFormDetail").Select(x => (string)x).ToList(), code2IdFormatFichierDictionary, sousData.IdCategorie);
                    sousData.Description = (string)xpart.XPathSelectElement("ProductFormDescription") ?? string.Empty;
                    // protection au niveau des sous-produits
                    sousData.Protection = Conversion.Liste144((string)xsousDescriptiveDetail.Element("EpubTechnicalProtection") ?? string.Empty);

                    // usages
                    sousData.Usages = new List<ONIXData.ONIXUsageData>();
                    // Usage rules are read from the sub-product record, the same way as the
                    // parent's.
                    foreach (XElement xUsage in xsousDescriptiveDetail.XPathSelectElements("EpubUsageConstraint"))
                    {
                        var usageData = new ONIXData.ONIXUsageData();
                        sousData.Usages.Add(usageData);

                        usageData.Utilisation = Conversion.Liste145((string)xUsage.Element("EpubUsageType") ?? string.Empty);
                        usageData.Limitation = Conversion.Liste146((string)xUsage.Element("EpubUsageStatus") ?? string.Empty);
                        int quantité;
                        if (int.TryParse((string)xUsage.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out quantité))
                            usageData.Quantité = quantité;
                        usageData.Unité = Conversion.Liste147((string)xUsage.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
                    }

                    // si le sousproduit est un produit accompagnateur
                    sousData.NonVenduSeul = ((string)xDetail.XPathSelectElement("ProductSupply/SupplyDetail/UnpricedItemType") ?? string.Empty) == "03";
                    
                    // Weight uses extent type 22 of the sub-product record. It falls back to "0"
                    // with an empty unit when absent.
                    sousData.Poids = Conversion.Poids((string)xsousDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentValue") ?? "0", (string)xsousDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentUnit") ?? string.Empty);

                    data.SousProducts.Add(sousData);
                }
            }
            return data;
        }

        /// <summary>
        /// Returns null unless a label row matches both the list and the code. Otherwise it runs
        /// one query per field. SingleOrDefault throws if several rows share the pair. When the
        /// group id has no group row, the group fields take their defaults.
        /// </summary>
        private ONIXData.ONIXAccessData BuildONIXDATA(RefonteDataContext rdc, string listeONIX, string codeONIX)
        {
            if (rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).ToList().Count > 0)
            {
                var access = new ONIXData.ONIXAccessData { CodeONIX = codeONIX };
                access.IdGroupe = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.IdGroupe).SingleOrDefault();
                access.IdLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Id).SingleOrDefault();
                access.Libelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Libelle).SingleOrDefault();
                access.RangLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Rang).SingleOrDefault();
                // The group label and rank are looked up by the IdGroupe just read. They therefore
                // depend on the preceding query having run.
                access.LibelleGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.LibelleGroupe).SingleOrDefault();
                access.RangGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.Rang).SingleOrDefault();
                return access;
            }
            return null;
        }

        /// <summary>
        /// Returns 0 when complete, or the first failing rejection code, so the order of checks
        /// decides which code is reported. A missing market returns the literal 1. Only the
        /// downloadable-file category requires a file format.
        /// </summary>
        public override byte TestCompletude(ONIXData onixData)
        {
            if (onixData.ProductInfo.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger && onixData.ProductInfo.IdFormatFichier == null)
                return FichierONIXTypeRejet.PasDeFormat;
            // aucun marché
            if (onixData.Marches.Count == 0)
                return 1;
            // Checks markets in list order and stops at the first incomplete one. A later market
            // with other gaps is not reported.
            foreach (var marche in onixData.Marches)
            {
                if (marche.IdPays == null)
                    return FichierONIXTypeRejet.PasDePays;
                if (marche.IdDevise == null)
                    return FichierONIXTypeRejet.PasDeDevise;
                if (marche.DateParution == null)
                    return FichierONIXTypeRejet.PasDeDateParution;
                if (marche.IdDisponibilite == null)
                    return FichierONIXTypeRejet.PasDisponibilité;
                // Only the first price is checked. Every market built by LoadONIX holds exactly
                // one.
                if (marche.Prix[0].PrixTTC == 0.00M)
                    return FichierONIXTypeRejet.PasPrixTTC;
            }
            return 0;
        }

        /// <summary>
        /// Reads the title, the subtitle and the contributors, sorted by contribution code.
        /// </summary>
        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            TitreAuteurs titreAuteur = new TitreAuteurs();

            // titre
            titreAuteur.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty;
            titreAuteur.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty;

            // auteurs
            titreAuteur.Auteurs = new List<Auteur>();
            foreach (var xContributor in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                var auteur = new Auteur();
                // The role code goes through the contribution conversion before storage and
                // sorting.
                auteur.CodeContribution = Conversion.List17CodeContribution((string)xContributor.Element("ContributorRole") ?? string.Empty);
                auteur.NomPersonne = (string)xContributor.Element("PersonNameInverted") ?? string.Empty;
                // Without PersonNameInverted, the name is rebuilt as "KeyNames, NamesBeforeKey".
                // Example: "Key" and "Before" give "Key, Before". If only NamesBeforeKey is
                // present, the result is ", Before".
                if (string.IsNullOrEmpty(auteur.NomPersonne))
                {
                    var namesBeforeKey = (string)xContributor.Element("NamesBeforeKey") ?? string.Empty;
                    var keyNames = (string)xContributor.Element("KeyNames") ?? string.Empty;
                    if (!string.IsNullOrEmpty(namesBeforeKey))
                        auteur.NomPersonne = keyNames + ", " + namesBeforeKey;
                    else if (!string.IsNullOrEmpty(keyNames))
                        auteur.NomPersonne = keyNames;

                }
                    // CorporateName is read for every contributor. A contributor can therefore
                    // carry both a person name and a corporate name.
                    auteur.NomCollectivite = (string)xContributor.Element("CorporateName") ?? string.Empty;
                titreAuteur.Auteurs.Add(auteur);
            }
            // OrderBy is a stable sort, so contributors with the same contribution code keep their
            // file order.
            titreAuteur.Auteurs = titreAuteur.Auteurs.OrderBy(a => a.CodeContribution).ToList();

            return titreAuteur;
        }
    }
}
