/*
 * Maps one ONIX sender's feed into the import data contracts by overriding the ONIXHelper hooks: a
 * header reader for file-level info, per-product readers, a movement filter and a completeness
 * test. LoadONIX is the main path. It takes a movement's product XML (XML2) and calls
 * LoadONIXProductInfo and LoadTitreAuteurs. It then fills usage constraints, one market per
 * resolved country of each PriceType 04 price, and accessibility entries looked up in the
 * DescriptionPhysique access tables through BuildONIXDATA. ValidateMouvement marks a movement
 * invalid when its EAN, record reference prefix or notification type does not fit. TestCompletude
 * returns the first rejection code that applies to a built ONIXData, or Néant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using System.Xml.XPath;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using System.Globalization;
using SynoVex.Welnolia.Refonte.Constants.Extensions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
	/// <summary>
	/// All state comes from the method arguments; the class declares no fields, so an instance
	/// carries nothing from one call to the next.
	/// </summary>
	public class PNBImmaterielHelper : ONIXHelper
	{
		/// <summary>
		/// Builds file-level info from the ONIX header only; distributor, contact and email are set
		/// to null or empty rather than read from the feed.
		/// </summary>
		public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
		{
            ONIXFichierInfo info = new ONIXFichierInfo();
            info.ONIX = onix;
            info.IdDistributeur = null;
            // Only a sender identifier whose SenderIDType is 06 is taken; a missing element
            // becomes an empty string through the null-coalescing cast.
            info.SenderIdentifier = (string)onix.XPathSelectElement("Header/Sender/SenderIdentifier[SenderIDType='06']/IDValue") ?? string.Empty;
            info.SenderName = (string)onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;
            info.ContactName = string.Empty;
            info.EmailAddress = string.Empty;
            string sSentDateTime = (string)onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;
            DateTime sentDateTime;
            // The header time must match yyyyMMdd'T'HHmm'Z' exactly, with minutes and a literal Z;
            // any other form, including one with seconds, fails the parse and SentDateTime keeps
            // its default.
            if (!string.IsNullOrEmpty(sSentDateTime) && DateTime.TryParseExact(sSentDateTime, "yyyyMMdd'T'HHmm'Z'", CultureInfo.InvariantCulture, DateTimeStyles.None, out sentDateTime))
            {
                info.SentDateTime = sentDateTime;
            }
            return info;
        }

		/// <summary>
		/// The dictionary maps file format codes to ids and is only passed through to
		/// Conversion.Liste175.
		/// </summary>
		public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
		{
            ONIXProductInfo productInfo = new ONIXProductInfo();
            // EANNumerique is the product's own identifier of type 03 or 15; the paper and
            // general-public EANs come from related products with relation codes 13 and 06.
            productInfo.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;
            productInfo.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;
            productInfo.EANGrandPublic = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='06']/ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;
            // Each of the three EANs, when longer than 13 characters, has its hyphens stripped and
            // is cut to 13: "123-4-56-789012-3" (17 chars) becomes "1234567890123". Values of 13
            // characters or fewer are kept as they are, hyphens included.
            if (productInfo.EANNumerique.Length > 13)
                productInfo.EANNumerique = productInfo.EANNumerique.Replace("-", "").Substring(0, 13);
            if (productInfo.EANPapier.Length > 13)
                productInfo.EANPapier = productInfo.EANPapier.Replace("-", "").Substring(0, 13);
            if (productInfo.EANGrandPublic.Length > 13)
                productInfo.EANGrandPublic = productInfo.EANGrandPublic.Replace("-", "").Substring(0, 13);
            productInfo.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;
            productInfo.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName") ?? string.Empty;
            XElement xDescriptiveDetail = xProduct.Element("DescriptiveDetail");
            if (xDescriptiveDetail != null)
            {
                // categorie
                productInfo.IdCategorie = Conversion.Liste150_Categories((string)xDescriptiveDetail.XPathSelectElement("ProductForm") ?? string.Empty);
                // The file format is resolved from all ProductFormDetail codes together with the
                // category computed just above, so IdCategorie must be set first; without
                // DescriptiveDetail both stay at their defaults.
                productInfo.IdFormatFichier = Conversion.Liste175((from x in xDescriptiveDetail.XPathSelectElements("ProductFormDetail") select (string)x).ToList(), code2IdFormatFichierDictionary, productInfo.IdCategorie);
            }
            // Every product read here is visible and flagged PNB, whatever the feed says.
            productInfo.NonVisible = false;
            productInfo.PNB = true;
            byte notificationType = 0;
            // TryParse yields 0 for a missing or non-numeric value, and "03" gives 3; a 0 then
            // fails the NotificationType test in ValidateMouvement.
            Byte.TryParse((string)xProduct.Element("NotificationType") ?? "0", out notificationType);
            productInfo.NotificationType = notificationType;
            return productInfo;
        }

		/// <summary>
		/// The checks run in order and the first failure sets IdEtat to Invalide and returns false;
		/// a movement that passes keeps its IdEtat unchanged.
		/// </summary>
		public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
		{

            // The EAN is read from the movement record, not from productInfo.
            if(String.IsNullOrEmpty(mouvement.EANNumerique))
            {
                mouvement.IdEtat = FichierONIXEtatMouvement.Invalide;
                return false;
            }
            // Only record references that begin with "immateriel.fr" pass; the comparison is
            // case-sensitive.
            if (!productInfo.Reference.StartsWith("immateriel.fr"))
            {
                mouvement.IdEtat = FichierONIXEtatMouvement.Invalide;
                return false;
            }
            // Only notification types 2 and 3 pass.
            if (productInfo.NotificationType != 2 && productInfo.NotificationType != 3)
            {
                mouvement.IdEtat = FichierONIXEtatMouvement.Invalide;
                return false;
            }
            return true;
        }

		/// <summary>
		/// Returns null rather than an empty list, so a caller has to check for null before
		/// iterating.
		/// </summary>
		public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
		{
            return null;
		}

        /// <summary>
        /// The result is empty when there is no CollateralDetail; otherwise it holds exactly one
        /// entry, the first ResourceContentType 15 link or an empty string if there is none.
        /// </summary>
        public override List<string> GetFeuilletageLinks(XElement xProduct)
        {
            List<string> feuilletageLinks = new List<string>();
            var xCollateralDetail = xProduct.Element("CollateralDetail");
            if (xCollateralDetail != null)
            {
                var feuilletageLink = (string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink") ?? string.Empty;
                feuilletageLinks.Add(feuilletageLink);
            }
            return feuilletageLinks;
        }

		public override ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement
                                        , List<ImportsFichiers_FichierONIXMouvement> sousProducts
                                        , ImportsFichiers_FichierONIX fichier
                                        , Dictionary<string, short> code2IdFormatFichierDictionary
                                        , Dictionary<string, int> code2IdLocaliteDictionary
                                        , Dictionary<string, int> code2IdDeviceDictionary
                                        , RefonteDataContext rdc
                                        )
		{
            // Fichier supplies the platform name, and the three dictionaries map format, country
            // and currency codes to ids.
            var onixData = new ONIXData();
            XElement xProduct = mouvement.XML2;
              
            onixData.ProductInfo = LoadONIXProductInfo(xProduct, code2IdFormatFichierDictionary);
            onixData.TitreAuteurs = LoadTitreAuteurs(xProduct);
            // plateforme
            onixData.Plateforme = fichier.SenderName;
            // isbns
            onixData.ISBN13 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            onixData.ISBN10 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;

            var xDescriptiveDetail = xProduct.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            var xCollateralDetail = xProduct.Element("CollateralDetail");
            if(xCollateralDetail != null)
            {
                // The cover link needs both ResourceContentType 01 and ResourceMode 03; without
                // CollateralDetail, ImageLink is not assigned here.
                onixData.ImageLink = (string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion/ResourceLink") ?? string.Empty;
            }
            onixData.CouverturePourPapier = false;
            onixData.FeuilletageLink = GetFeuilletageLinks(xProduct);
            // The summary is the TextType 03 text; it is empty when CollateralDetail or that text
            // is missing.
            onixData.Résumé = xCollateralDetail != null ? (string)xCollateralDetail.XPathSelectElement("TextContent[TextType='03']/Text") ?? string.Empty : string.Empty;
            onixData.MentionEdition = string.Empty;
            // A missing DescriptiveDetail is replaced by an empty element, so its fields read as
            // empty, as in LoadONIXProductInfo.
            onixData.Poids = Conversion.Poids((string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentValue") ?? "0",
                                              (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentUnit") ?? "");
            // Page count is taken only from an extent with type 00 and unit 03; extents in other
            // units are ignored.
            onixData.Pagination = (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue") ?? string.Empty;
            onixData.Description = (string)xDescriptiveDetail.XPathSelectElement("ProductFormDescription") ?? string.Empty;
            onixData.Protection = Conversion.Liste144((string)xDescriptiveDetail.Element("EpubTechnicalProtection") ?? string.Empty);
            onixData.Usages = new List<ONIXData.ONIXUsageData>();
            // One usage entry is built per EpubUsageConstraint. A Quantity that is not an integer
            // leaves Quantité unset, and TestCompletude then rejects a limited copy or print
            // usage.
            foreach (XElement xEpubUsageConstraint in xDescriptiveDetail.XPathSelectElements("EpubUsageConstraint"))
            {
                ONIXData.ONIXUsageData usage = new ONIXData.ONIXUsageData();
                onixData.Usages.Add(usage);
                usage.Utilisation = Conversion.Liste145((string)xEpubUsageConstraint.Element("EpubUsageType") ?? string.Empty);
                usage.Limitation = Conversion.Liste146((string)xEpubUsageConstraint.Element("EpubUsageStatus") ?? string.Empty);
                int quantity;
                if (int.TryParse((string)xEpubUsageConstraint.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out quantity))
                    usage.Quantité = quantity;
                usage.Unité = Conversion.Liste147((string)xEpubUsageConstraint.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
            }
            // marché
            XElement xSupplier = xProduct.XPathSelectElement("ProductSupply") ?? new XElement("ProductSupply");
            // The distributor id stays null; only the name and identifier of the supplier with
            // role 06 are kept, and a missing ProductSupply is replaced by an empty element so
            // both read as empty.
            onixData.IdDistributeur = null;
            onixData.Distributeur = (string)xSupplier.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierName") ?? string.Empty;
            onixData.CodeDistributeur = (string)xSupplier.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierIdentifier[SupplierIDType='06']/IDValue") ?? string.Empty;
            
            // Each PriceType 04 price becomes one market per country it resolves to; a price whose
            // territory resolves to no country adds no market at all.
            foreach (var xPrice in xSupplier.XPathSelectElements("SupplyDetail/Price[PriceType='04']"))
            {
                var idPaysList = new List<int>();
                if (xPrice != null)
                {
                    string countriesIncluded = (string)xPrice.XPathSelectElement("Territory/CountriesIncluded") ?? string.Empty;

                    // RegionsIncluded is used only when CountriesIncluded is absent or empty.
                    if (countriesIncluded == string.Empty)
                        countriesIncluded = (string)xPrice.XPathSelectElement("Territory/RegionsIncluded") ?? string.Empty;

                    // monde comme pays
                    if (countriesIncluded == "WORLD")
                    {
                        // The value WORLD maps to the fixed id 74 without a dictionary lookup.
                        idPaysList.Add(74);
                    }
                    // sinon publier le flux doit préalablement éclater en pays
                    else
                    {
                        // The whole territory string is looked up first, so a single code such as
                        // "FR" resolves directly.
                        int? idPays = Conversion.Pays(countriesIncluded, code2IdLocaliteDictionary);
                        if (idPays != null)
                            idPaysList.Add((int)idPays);
                    }

                    // If the whole string gave nothing, CountriesIncluded is split on spaces and
                    // each code is looked up, so "FR BE" gives up to two ids and unknown codes are
                    // skipped; RegionsIncluded values are not split.
                    if (idPaysList.Count == 0)
                    {
                        List<string> tValues = ((string)xPrice.XPathSelectElement("Territory/CountriesIncluded") ?? string.Empty).Split(' ').ToList();
                        foreach (string str in tValues)
                        {
                            int? idPays = Conversion.Pays(str, code2IdLocaliteDictionary);
                            if (idPays != null)
                                idPaysList.Add((int)idPays);
                        }
                    }
                }

                // The currency comes from this price, but the publication date and availability
                // come from the product and its first SupplyDetail, so they are the same in every
                // market of the product.
                foreach (int idPays in idPaysList)
                {
                    var ONIXMarcheData = new ONIXData.ONIXMarcheData();
                    ONIXMarcheData.IdPays = idPays;
                    ONIXMarcheData.IdDevise = Conversion.Liste96_Devises((string)xPrice.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary);
                    ONIXMarcheData.DateParution = Conversion.DateCourte((string)xProduct.XPathSelectElement("PublishingDetail/PublishingDate[PublishingDateRole='01']/Date"));

                    // 10/11/2015 MAJ de la dispo
                    ONIXMarcheData.IdDisponibilite = Conversion.Liste54_65_Dispo((string)xSupplier.XPathSelectElement("SupplyDetail/ProductAvailability"), false)?.GetId();

                    // prix
                    var ONIXPrixData = new ONIXData.ONIXPrixData();
                    // Each market gets exactly one price, of type IdPrixVente, with no VAT or date
                    // range; TestCompletude reads only Prix[0].
                    ONIXPrixData.IdTypePrix = TypePrix.IdPrixVente;
                    decimal prixTTC;
                    // A missing PriceAmount becomes "0". Parsing uses en-us currency style, so
                    // "1,299.00" gives 1299, and a failed parse leaves 0, which TestCompletude
                    // rejects as PasPrixTTC.
                    string sPrix = (string)xPrice.XPathSelectElement("PriceAmount");
                    if (sPrix == null) sPrix = "0";
                    decimal.TryParse(sPrix, NumberStyles.Currency, CultureInfo.GetCultureInfo("en-us"), out prixTTC);
                    ONIXPrixData.PrixTTC = prixTTC;
                    ONIXPrixData.TVA = null;
                    ONIXPrixData.PrixDateDebut = null;
                    ONIXPrixData.PrixDateFin = null;
                    ONIXMarcheData.Prix.Add(ONIXPrixData);
                    ONIXMarcheData.Url = string.Empty;
                    onixData.Marches.Add(ONIXMarcheData);
                }
            }

            // diffuseur
            onixData.Diffuseur = string.Empty;
            onixData.CNUFDiffuseur = string.Empty;

            // accès                        
            onixData.Accessibilites = new List<ONIXData.ONIXAccessData>();
            // These codes take a complementary text; below they are used only for list 196
            // features, whose ProductFormFeatureDescription is copied as the complement.
            List<string> mentionsAccessibilté = (from x in rdc.DescriptionPhysique_AccessLibelle
                                                 where x.ComplementLibelle == true
                                                 select x.CodeONIX).ToList();

            // Accessibility entries come from three sources in turn: type 09 features (list 196),
            // type 12 features (list 143), then ProductContentType (list 81); values with no row
            // in the access table are dropped.
            foreach (XElement xProductFormFeature in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']")) // Type d'élement texte libre Code 196
            {
                var feature = (string)xProductFormFeature.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(feature))
                {
                    var access = BuildONIXDATA(rdc, "196", feature);
                    if (access != null)
                    {
                        if (mentionsAccessibilté.Contains(feature))
                            access.ComplementLibelle = (string)xProductFormFeature.XPathSelectElement("ProductFormFeatureDescription") ?? string.Empty;
                        onixData.Accessibilites.Add(access);
                    }
                }
            }
            foreach (XElement xProductFormFeature in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']")) // Composition physique 143
            {
                var feature = (string)xProductFormFeature.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(feature))
                {
                    var access = BuildONIXDATA(rdc, "143", feature);
                    if (access != null)
                    {
                        onixData.Accessibilites.Add(access);
                    }
                }
            }
            foreach (XElement xProductContentType in xDescriptiveDetail.XPathSelectElements("ProductContentType")) // Contenu spécifique Code 81
            {
                // Unlike the two feature loops, an empty content type is not filtered out before
                // the lookup; it is kept only if a table row matches it.
                var contentType = BuildONIXDATA(rdc, "81", xProductContentType.Value);
                if (contentType != null)
                {
                    onixData.Accessibilites.Add(contentType);
                }
            }

            // True only when at least one entry exists and none has an empty code or the code 08
            // or 09; a product with no entries is not accessible.
            onixData.IsAccessible = onixData.Accessibilites != null
                                    && onixData.Accessibilites.Count > 0
                                    && !onixData.Accessibilites.Any(x => (String.IsNullOrEmpty(x.CodeONIX) || x.CodeONIX == "08" || x.CodeONIX == "09"));

			return onixData;
		}

        /// <summary>
        /// Returns null when no DescriptionPhysique_AccessLibelle row matches the list and code;
        /// otherwise it fills the entry from that row and its group, one query per field, and
        /// SingleOrDefault throws if the pair matches more than one row.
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
                // The group lookups filter on the IdGroupe assigned above, so that assignment has
                // to come first.
                access.LibelleGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.LibelleGroupe).SingleOrDefault();
                access.RangGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.Rang).SingleOrDefault();
                return access;
            }
            return null;
        }

        /// <summary>
        /// The rules run in a fixed order and the first failing rule's code is returned, so a
        /// product with several problems reports only the earliest one; Néant means every rule
        /// passed.
        /// </summary>
        public override byte TestCompletude(ONIXData onixData)
        {
            // A downloadable-file category needs a resolved file format.
            if (onixData.ProductInfo.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger && onixData.ProductInfo.IdFormatFichier == null)
                return FichierONIXTypeRejet.PasDeFormat; // ===> format de fichier

            // At least one usage must be copy-paste or printing.
            if (!onixData.Usages.Any(u => u.Utilisation == Constants.DescriptionPhysique.Utilisation.IdCopierColler)
                && !onixData.Usages.Any(u => u.Utilisation == Constants.DescriptionPhysique.Utilisation.IdImpression))
                return FichierONIXTypeRejet.ErreurConditionsRequises; // ===> usage
            // Every copy-paste or printing usage needs a limitation status, and one with a limit
            // also needs both a quantity and a unit.
            if (onixData.Usages.Any(u => (u.Utilisation == Constants.DescriptionPhysique.Utilisation.IdImpression || u.Utilisation == Constants.DescriptionPhysique.Utilisation.IdCopierColler) && u.Limitation == null))
                return FichierONIXTypeRejet.ErreurConditionsRequises; // ===> usage
            if (onixData.Usages.Any(u => (u.Utilisation == Constants.DescriptionPhysique.Utilisation.IdImpression || u.Utilisation == Constants.DescriptionPhysique.Utilisation.IdCopierColler) && u.Limitation == Constants.DescriptionPhysique.Limitation.IdAvecLimite && (u.Quantité == null || u.Unité == null)))
                return FichierONIXTypeRejet.ErreurConditionsRequises; // ===> usage

            // An empty market list, for example when no price territory resolved to a country, is
            // rejected before the per-market checks.
            if (onixData.Marches.Count == 0)
                return FichierONIXTypeRejet.PasDeMarché; // ===> marché
            foreach (var marché in onixData.Marches)
            {
                // marché
                if (marché.IdPays == null)
                    return FichierONIXTypeRejet.PasDePays; // ===> marché
                if (marché.IdDevise == null)
                    return FichierONIXTypeRejet.PasDeDevise; // ===> marché
                if (marché.DateParution == null)
                    return FichierONIXTypeRejet.PasDeDateParution; // ===> marché
                if (marché.IdDisponibilite == null)
                    return FichierONIXTypeRejet.PasDisponibilité; // ===> marché
                // Only the first price is tested; LoadONIX adds exactly one price per market, so a
                // zero here means the amount was missing, zero or unparsable.
                if (marché.Prix[0].PrixTTC == 0)
                    return FichierONIXTypeRejet.PasPrixTTC; // ===> marché
            }
            return FichierONIXTypeRejet.Néant;
        }

		/// <summary>
		/// Title and subtitle come from the first TitleElement, and each Contributor becomes one
		/// Auteur.
		/// </summary>
		public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
		{
            TitreAuteurs titreAuteurs = new TitreAuteurs();
            titreAuteurs.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty;
            titreAuteurs.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty;
            titreAuteurs.Auteurs = new List<DataContracts.Data.ImportONIX.Auteur>();
            foreach (XElement c in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                DataContracts.Data.ImportONIX.Auteur auteur = new DataContracts.Data.ImportONIX.Auteur();
                auteur.CodeContribution = Conversion.List17CodeContribution((string)c.Element("ContributorRole") ?? string.Empty);
                // When PersonNameInverted is empty, the name is rebuilt as "KeyNames,
                // NamesBeforeKey" or from KeyNames alone: KeyNames "B" with NamesBeforeKey "A"
                // gives "B, A", and NamesBeforeKey "A" alone gives ", A".
                auteur.NomPersonne = (string)c.Element("PersonNameInverted") ?? string.Empty;
                if (string.IsNullOrEmpty(auteur.NomPersonne))
                {
                    string namesBeforeKey = (string)c.Element("NamesBeforeKey") ?? string.Empty;
                    string keyNames = (string)c.Element("KeyNames") ?? string.Empty;
                    if (!string.IsNullOrEmpty(namesBeforeKey))
                    {
                        auteur.NomPersonne = keyNames + ", " + namesBeforeKey;
                    }
                    else if (!string.IsNullOrEmpty(keyNames))
                    {
                        auteur.NomPersonne = keyNames;
                    }
                }
                auteur.NomCollectivite = (string)c.Element("CorporateName") ?? string.Empty;
                titreAuteurs.Auteurs.Add(auteur);
            }
            // OrderBy is a stable sort, so contributors with the same contribution code keep their
            // document order.
            titreAuteurs.Auteurs = titreAuteurs.Auteurs.OrderBy(a => a.CodeContribution).ToList();
            return titreAuteurs;
        }
    }
}
