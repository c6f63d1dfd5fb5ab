/*
 * Turns one ONIX 3.0 feed from a single fixed distributor into import data: file header details,
 * per-product identifiers and category, and a full ONIXData record with markets, prices and
 * accessibility labels. LoadONIXFichierInfo runs once per file and supplies the distributor id and
 * sender name. LoadONIX later copies those onto each product and calls LoadONIXProductInfo,
 * LoadTitreAuteurs and GetFeuilletageLinks on the product's XML. Accessibility codes are resolved
 * against the DescriptionPhysique_AccessLibelle and DescriptionPhysique_AccessGroupe tables
 * through the shared RefonteDataContext. TestCompletude then checks the finished record and
 * returns 0 or a numeric error code.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Xml.XPath;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    public class DilicomHarmathequeHelper : ONIXHelper
    {
        /// <summary>
        /// The distributor code is fixed for this helper rather than read from the file. It is used
        /// both to look up the distributor row and as CodeDistributeur on every product.
        /// </summary>
        const string codeDistributeur = "3012410105012";
        public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
        {
            var fichierData = new ONIXFichierInfo();
            fichierData.ONIX = onix;

            // SingleOrDefault gives null when no row matches, and throws if several rows carry
            // this code.
            var distributeur = rdc.Societe_DepartementCommercial.SingleOrDefault(dc => dc.CnufDistributeur == codeDistributeur);

            // A missing distributor does not stop loading. Error is set, IdDistributeur becomes
            // null through the null-conditional below, and the header fields are still read.
            if (distributeur == null)
                fichierData.Error = "Pas d'identifiant distributeur valide";

            fichierData.IdDistributeur = distributeur?.IdActeurJuridique;

            // Only the sender identifier whose SenderIDType is '06' is kept. A missing element
            // becomes an empty string, never null.
            fichierData.SenderIdentifier = (string)onix.XPathSelectElement("Header/Sender/SenderIdentifier[SenderIDType='06']/IDValue") ?? string.Empty;
            fichierData.SenderName = (string)onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;

            fichierData.ContactName = string.Empty;
            fichierData.EmailAddress = string.Empty;

            var sentDateTime = (string)onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;
            DateTime dt;
            // The pattern treats T and Z as literal characters, so the value is read as minutes
            // precision with DateTimeStyles.None and no time-zone conversion. A missing or
            // non-matching value leaves SentDateTime at its default.
            if (!string.IsNullOrEmpty(sentDateTime) && DateTime.TryParseExact(sentDateTime, "yyyyMMdd'T'HHmm'Z'", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
            {
                fichierData.SentDateTime = dt;
            }

            return fichierData;
        }
        public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
        {
            var result = new ONIXProductInfo();

            // The digital EAN comes from ProductIDType '03', with '15' used only when '03' is
            // absent or empty.
            result.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;

            if (string.IsNullOrEmpty(result.EANNumerique))
            {
                result.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            }

            // The paper EAN is the identifier of the related product with ProductRelationCode
            // '13', using the same '03' then '15' fallback.
            result.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty;

            if (string.IsNullOrEmpty(result.EANPapier))
            {
                result.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            }

            // For values longer than 13 characters, hyphens are removed from the digital EAN
            // before the first 13 characters are kept. The paper EAN below is only cut, without
            // removing hyphens.
            if (result.EANNumerique.Length > 13)
            {
                result.EANNumerique = result.EANNumerique.Replace("-", "").Substring(0, 13);
            }
            if (result.EANPapier.Length > 13)
            {
                result.EANPapier = result.EANPapier.Substring(0, 13);
            }
            result.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;
            result.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName") ?? string.Empty;

            var xDescriptiveDetail = xProduct.Element("DescriptiveDetail");
            // Without DescriptiveDetail, IdCategorie and IdFormatFichier keep their defaults.
            // TestCompletude can then reject the record through its category and format check.
            if (xDescriptiveDetail != null)
            {
                result.IdCategorie = Conversion.Liste150_Categories((string)xDescriptiveDetail.XPathSelectElement("ProductForm") ?? string.Empty);
                // The file format is derived from all ProductFormDetail values together with the
                // category just computed, so the category must be set first.
                result.IdFormatFichier = Conversion.Liste175(xDescriptiveDetail.XPathSelectElements("ProductFormDetail").Select(x => (string)x).ToList(), code2IdFormatFichierDictionary, result.IdCategorie);
            }
            result.NonVisible = false;
            result.PNB = false;
            byte notificationType = 0;
            // A missing element parses "0". Text that is not a byte in the range 0–255 also ends
            // up as 0, because TryParse sets the out value to zero on failure.
            Byte.TryParse((string)xProduct.Element("NotificationType") ?? "0", out notificationType);
            result.NotificationType = notificationType;

            return result;
        }
        public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
        {
            //Verification du contenu du mouvement avant traitement
            if (string.IsNullOrEmpty(mouvement.EANNumerique))
            {
                // The movement itself is flagged Invalide as well as false being returned, so
                // callers see the state even if they ignore the result.
                mouvement.IdEtat = FichierONIXEtatMouvement.Invalide;

                return false;
            }

            return true;
        }
        public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
        {
            // This distributor has no sub-products, so null is returned rather than an empty list,
            // and callers must allow for that.
            return null;
        }

        public override List<string> GetFeuilletageLinks(XElement xProduct)
        {
            var links = new List<string>();


            var xCollateralDetail = xProduct.Element("CollateralDetail");
            // When CollateralDetail exists, the list always gets exactly two entries: content
            // types '15' and '16', in that order. Each is an empty string when its link is
            // missing. Without CollateralDetail the list is empty.
            if (xCollateralDetail != null)
            {
                links.Add((string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink") ?? string.Empty);
                links.Add((string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='16']/ResourceVersion/ResourceLink") ?? string.Empty);
            }

            return links;
        }

        public override ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement, List<ImportsFichiers_FichierONIXMouvement> sousProducts, ImportsFichiers_FichierONIX fichier, Dictionary<string, short> code2IdFormatFichierDictionary, Dictionary<string, int> code2IdLocaliteDictionary, Dictionary<string, int> code2IdDeviceDictionary, RefonteDataContext rdc)
        {
            ONIXData dataONIX = new ONIXData();

            // The product XML is taken from the movement, and every lookup below is relative to
            // that product element.
            var xProduct = mouvement.XML2;

            dataONIX.ProductInfo = LoadONIXProductInfo(xProduct, code2IdFormatFichierDictionary);
            dataONIX.TitreAuteurs = LoadTitreAuteurs(xProduct);

            // Distributor id and platform come from the file record filled through
            // LoadONIXFichierInfo, not from the product.
            dataONIX.IdDistributeur = fichier.IdDistributeur;
            dataONIX.CodeDistributeur = codeDistributeur;
            dataONIX.Plateforme = fichier.SenderName;

            dataONIX.ISBN13 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            dataONIX.ISBN10 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;

            // An empty placeholder element stands in for a missing DescriptiveDetail, so the XPath
            // queries below return nothing instead of failing on null.
            var xDescriptiveDetail = xProduct.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            var xCollateralDetail = xProduct.Element("CollateralDetail");
            if (xCollateralDetail != null)
            {
                // Only a cover resource with content type '01' and mode '03' is used. When
                // CollateralDetail is absent, ImageLink is not assigned at all.
                dataONIX.ImageLink = (string)xCollateralDetail.XPathSelectElement("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion/ResourceLink") ?? string.Empty;
            }
            dataONIX.CouverturePourPapier = true;
            dataONIX.FeuilletageLink = GetFeuilletageLinks(xProduct);
            dataONIX.Résumé = xCollateralDetail != null ? (string)xCollateralDetail.XPathSelectElement("TextContent[TextType='03']/Text") ?? string.Empty : string.Empty;

            dataONIX.MentionEdition = string.Empty;
            dataONIX.Poids = 0;

            dataONIX.Pagination = (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue") ?? string.Empty;
            dataONIX.Description = (string)xDescriptiveDetail.XPathSelectElement("ProductFormDescription") ?? string.Empty;
            dataONIX.Protection = Conversion.Liste144((string)xDescriptiveDetail.Element("EpubTechnicalProtection") ?? string.Empty);

            dataONIX.Usages = new List<ONIXData.ONIXUsageData>();
            // Each usage constraint is added to the list before its fields are filled. A quantity
            // that is missing or not an integer leaves Quantité unset.
            foreach (var xEpubUsageConstraint in xDescriptiveDetail.XPathSelectElements("EpubUsageConstraint"))
            {
                var Usage = new ONIXData.ONIXUsageData();
                dataONIX.Usages.Add(Usage);

                Usage.Utilisation = Conversion.Liste145((string)xEpubUsageConstraint.Element("EpubUsageType") ?? string.Empty);
                Usage.Limitation = Conversion.Liste146((string)xEpubUsageConstraint.Element("EpubUsageStatus") ?? string.Empty);
                int quantité;
                if (Int32.TryParse((string)xEpubUsageConstraint.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out quantité))
                    Usage.Quantité = quantité;

                Usage.Unité = Conversion.Liste147((string)xEpubUsageConstraint.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
            }

            foreach (var xProductSupply in xProduct.Elements("ProductSupply"))
            {
                // The supplier name is taken from the first ProductSupply that yields a non-empty
                // role '06' supplier. Later supplies are consulted only while it is still empty.
                if (string.IsNullOrEmpty(dataONIX.Distributeur))
                    dataONIX.Distributeur = (string)xProductSupply.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierName") ?? string.Empty;

                // One market entry is produced per matching price (types '42' or '04') and per
                // resolved country. For example, two matching prices with CountriesIncluded "FR
                // BE" both resolving give four markets.
                foreach (var xPrice in xProductSupply.XPathSelectElements("SupplyDetail/Price[PriceType='42' or PriceType='04']"))
                {
                    var pays = new List<int>();

                    // The territory belongs to the ProductSupply, not to the price, so every price
                    // in the same supply gets the same country list.
                    var regionsIncluded = (string)xProductSupply.XPathSelectElement("Market/Territory/RegionsIncluded") ?? string.Empty;
                    if (regionsIncluded == "WORLD")
                    {
                        pays.Add(74); //Monde
                    }
                    else
                    {
                        var idPays = Conversion.Pays(regionsIncluded, code2IdLocaliteDictionary);
                        if (idPays.HasValue)
                        {
                            pays.Add(idPays.Value);
                        }
                    }
                    // CountriesIncluded is read only when the region step produced no country. It
                    // is split on single spaces, and codes with no mapping are skipped.
                    if (pays.Count == 0)
                    {
                        var countriesIncluded = ((string)xProductSupply.XPathSelectElement("Market/Territory/CountriesIncluded") ?? string.Empty).Split(' ');

                        foreach (var countryIncluded in countriesIncluded)
                        {
                            var idPays = Conversion.Pays(countryIncluded, code2IdLocaliteDictionary);
                            if (idPays.HasValue)
                            {
                                pays.Add(idPays.Value);
                            }
                        }
                    }
                    foreach (var idPays in pays)
                    {
                        var marcheData = new ONIXData.ONIXMarcheData();
                        marcheData.IdPays = idPays;
                        marcheData.IdDevise = Conversion.Liste96_Devises((string)xPrice.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary);

                        // Publication date and availability are read again for each market. All
                        // markets of one supply therefore share them, and DateParution is the same
                        // product-level date for every market.
                        marcheData.DateParution = Conversion.DateCourte((string)xProduct.XPathSelectElement("PublishingDetail/PublishingDate[PublishingDateRole='01']/Date"));
                        marcheData.IdDisponibilite = Conversion.Liste54_65_Dispo((string)xProductSupply.XPathSelectElement("SupplyDetail/ProductAvailability"), false)?.GetId();

                        var prix = new ONIXData.ONIXPrixData();
                        prix.IdTypePrix = TypePrix.IdPrixVente;

                        // A missing amount becomes "0". The parse uses US English currency rules,
                        // so "12.99" gives 12.99. Text that fails to parse leaves 0, which
                        // TestCompletude reports as error 6.
                        var amount = (string)xPrice.XPathSelectElement("PriceAmount") ?? "0";

                        decimal amountValue;
                        decimal.TryParse(amount, NumberStyles.Currency, CultureInfo.GetCultureInfo("en-us"), out amountValue);
                        prix.PrixTTC = amountValue;
                        prix.TVA = null;
                        prix.PrixDateDebut = null;
                        prix.PrixDateFin = null;

                        // Each market carries exactly one price, which TestCompletude relies on
                        // when it reads Prix[0].
                        marcheData.Prix.Add(prix);

                        marcheData.Url = string.Empty;

                        dataONIX.Marches.Add(marcheData);
                    }
                }
            }


            dataONIX.Accessibilites = new List<ONIXData.ONIXAccessData>();
            // These are the codes whose label accepts extra free text. The list is loaded once for
            // all features and is not limited to one ONIX list.
            var listLibelleToAddComplement = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ComplementLibelle == true).Select(x => x.CodeONIX).ToList();
            // Feature type '09' is resolved against mapping list "196". A
            // ProductFormFeatureDescription is attached only for codes in the list above.
            foreach (var xProductFormFeature in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']"))
            {
                var codeONIX = (string)xProductFormFeature.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(codeONIX))
                {
                    ONIXData.ONIXAccessData access = BuildONIXDATA(rdc, "196", codeONIX);
                    if (access != null)
                    {
                        if (listLibelleToAddComplement.Contains(codeONIX))
                        {
                            access.ComplementLibelle = (string)xProductFormFeature.XPathSelectElement("ProductFormFeatureDescription") ?? string.Empty;
                        }
                        dataONIX.Accessibilites.Add(access);
                    }
                }
            }

            // Feature type '12' is resolved against list "143", without any complement text.
            foreach (var xProductFormFeature in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']"))
            {
                var codeONIX = (string)xProductFormFeature.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(codeONIX))
                {
                    ONIXData.ONIXAccessData access = BuildONIXDATA(rdc, "143", codeONIX);
                    if (access != null)
                    {
                        dataONIX.Accessibilites.Add(access);
                    }
                }
            }

            // Content types are resolved against list "81". Unlike the feature loops, an empty
            // value is not filtered here, so it is simply looked up and dropped when no mapping
            // row exists.
            foreach (var xProductContentType in xDescriptiveDetail.XPathSelectElements("ProductContentType"))
            {
                var codeONIX = xProductContentType.Value;

                ONIXData.ONIXAccessData access = BuildONIXDATA(rdc, "81", codeONIX);
                if (access != null)
                {
                    dataONIX.Accessibilites.Add(access);
                }
            }

            // The product counts as accessible only when at least one label was resolved and none
            // has an empty code or the codes "08" or "09".
            dataONIX.IsAccessible = dataONIX.Accessibilites != null && dataONIX.Accessibilites.Count > 0 && !dataONIX.Accessibilites.Any(x => string.IsNullOrEmpty(x.CodeONIX) || x.CodeONIX=="08" || x.CodeONIX== "09");

            return dataONIX;
        }
        /// <summary>
        /// Returns null when no mapping row matches the list and code, so unknown codes never reach
        /// Accessibilites. Otherwise each field is fetched with its own SingleOrDefault query. Two
        /// rows with the same list and code make those queries throw.
        /// </summary>
        private ONIXData.ONIXAccessData BuildONIXDATA(RefonteDataContext rdc, string listeONIX, string codeONIX)
        {
            ONIXData.ONIXAccessData access = null;
            var lstMappingInfos = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).ToList();
            if(lstMappingInfos.Count > 0 /*Si on a trouvé les données dans notre jeu de données*/)
            {
                access = new ONIXData.ONIXAccessData();
                access.CodeONIX = codeONIX;

                access.IdGroupe = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.IdGroupe).SingleOrDefault();
                access.IdLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Id).SingleOrDefault();
                access.Libelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Libelle).SingleOrDefault();
                access.RangLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Rang).SingleOrDefault();

                // Group label and rank depend on IdGroupe, so they must be read after it is
                // assigned. A group id with no group row leaves both at their defaults.
                access.LibelleGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.LibelleGroupe).SingleOrDefault();
                access.RangGroupe =  rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.Rang).SingleOrDefault();
            }
            return access;
        }

        public override byte TestCompletude(ONIXData onixData)
        {
            //Vérification avant insertion/update effectif d'un produit
            //renvoie 0 si tout est ok sinon un code indiquant une erreur
            //IdFormatFichier obligatoire pour la catégorie 57
            if (onixData.ProductInfo.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger && !onixData.ProductInfo.IdFormatFichier.HasValue)
            {
                return 8;
            }

            if (onixData.Marches.Count == 0)
            {
                return 1;
            }
            // Markets are checked in list order, so a later market's faults are only reported once
            // the earlier markets pass.
            foreach (var Marche in onixData.Marches)
            {
                if (!Marche.IdPays.HasValue)
                {
                    return 2;
                }
                if (!Marche.IdDevise.HasValue)
                {
                    return 3;
                }
                if (!Marche.DateParution.HasValue)
                {
                    return 4;
                }
                if (!Marche.IdDisponibilite.HasValue)
                {
                    return 5;
                }
                if (Marche.Prix[0].PrixTTC == 0)
                {
                    return 6;
                }
            }
            return 0;
        }

        /// <summary>
        /// Charge le titre et les auteurs
        /// </summary>
        /// <param name="xProduct">Balise product du fichier ONIX 3.0
        /// xpath vers la liste des auteurs = Product/DescriptiveDetail/Contributor
        /// </param> 
        /// <returns>Un générique de type TitreAuteurs</returns>
        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            var result = new TitreAuteurs();

            // Only the first TitleElement's text and subtitle are taken. Missing elements become
            // empty strings.
            result.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty;
            result.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty;

            //Lister les auteurs
            result.Auteurs = new List<Auteur>();
            foreach (var xContributor in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                Auteur auteur = new Auteur();

                auteur.CodeContribution = Conversion.List17CodeContribution((string)xContributor.Element("ContributorRole") ?? string.Empty);
                auteur.NomPersonne = (string)xContributor.Element("PersonNameInverted") ?? string.Empty;
                // When PersonNameInverted is absent, the name is built as KeyNames, a comma, then
                // NamesBeforeKey. For example, KeyNames "Hugo" and NamesBeforeKey "Victor" give
                // "Hugo, Victor". With no NamesBeforeKey, KeyNames is used alone, and with neither
                // the name stays empty.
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

                // A contributor is added even when both person and corporate names are empty.
                auteur.NomCollectivite = (string)xContributor.Element("CorporateName") ?? string.Empty;

                result.Auteurs.Add(auteur);
            }

            // Authors are sorted by contribution code. OrderBy keeps the document order among
            // contributors that share a code.
            result.Auteurs = result.Auteurs.OrderBy(a => a.CodeContribution).ToList();

            return result;
        }
    }
}
