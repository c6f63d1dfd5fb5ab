/*
 * Turns a DILICOM / EDITIS ONIX feed into import data: file header fields, per-product
 * identifiers, titles and contributors, market and price rows, and accessibility entries.
 * LoadONIXFichierInfo reads the header and resolves the distributor row once per file. LoadONIX
 * then builds each product's ONIXData, calling LoadONIXProductInfo, LoadTitreAuteurs,
 * GetFeuilletageLinks and BuildONIXDATA. ValidateMouvement and TestCompletude check the results.
 * Code lists are resolved through the Conversion helpers and the caller's dictionaries, and
 * accessibility labels are looked up through the RefonteDataContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants.Extensions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    /// <summary>
    /// Helper pour le transporteur DILICOM / EDITIS
    /// </summary>
    public class DilicomEditisHelper : ONIXHelper
    {
        /// <summary>
        /// Fixed distributor code. It is matched against CnufDistributeur in LoadONIXFichierInfo
        /// and copied unchanged into each product's CodeDistributeur.
        /// </summary>
        private const string codeDistributeur = "3012410003004";

        /// <summary>
        /// Builds the file-level info from the ONIX Header and from the single department row whose
        /// CnufDistributeur equals codeDistributeur.
        /// </summary>
        public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
        {
            ONIXFichierInfo info = new ONIXFichierInfo
            {
                ONIX = onix,
            };

            //on recupere l id du distributeur
            Societe_DepartementCommercial diffuseur;
            // SingleOrDefault gives null when no row matches and throws when several rows match
            // the code.
            diffuseur = rdc.Societe_DepartementCommercial.SingleOrDefault(dc => dc.CnufDistributeur == codeDistributeur);
            // A missing distributor only records an error message. The header fields below are
            // still read, and IdDistributeur stays null.
            if (diffuseur == null) info.Error = "Pas d'identifiant distributeur valide";
            info.IdDistributeur = diffuseur?.IdActeurJuridique;


            info.SenderIdentifier = (string)onix.XPathSelectElement("Header/Sender/SenderIdentifier[SenderIDType='06']/IDValue") ?? string.Empty;
            info.SenderName = (string)onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;
            // This loader fills no contact name or email, so both are set to empty strings rather
            // than left null.
            info.ContactName = string.Empty;
            info.EmailAddress = string.Empty;
            string sentDate = (string)onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;
            DateTime dtSentDate;
            // SentDateTime stays unset when the element is missing or does not match the exact
            // pattern, which includes the literal T and Z.
            if (!string.IsNullOrEmpty(sentDate) && DateTime.TryParseExact(sentDate, "yyyyMMdd'T'HHmm'Z'", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtSentDate))//20150522T0435Z
            {
                info.SentDateTime = dtSentDate;
            }
            return info;
        }


        /// <summary>
        /// Reads the identifiers and classification of one Product element. Every string result
        /// defaults to empty instead of null, so later code can call Length and compare without
        /// null checks.
        /// </summary>
        public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<string, short> code2IdFormatFichierDictionary)
        {
            ONIXProductInfo productInfo = new ONIXProductInfo
            {
                EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty,
                EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03']/IDValue") ?? string.Empty
            };

            // When no related product carries the first identifier type, the second type is tried.
            // The paper EAN stays empty if neither is present.
            if (string.IsNullOrEmpty(productInfo.EANPapier))
            {
                productInfo.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            }

            // Only values longer than 13 characters are touched. For the digital EAN, hyphens are
            // removed before keeping the first 13 characters, so a 17-character value with four
            // hyphens becomes its 13 digits. The paper EAN is only cut to 13 characters.
            if (productInfo.EANNumerique.Length > 13) productInfo.EANNumerique = productInfo.EANNumerique.Replace("-", "").Substring(0, 13);
            if (productInfo.EANPapier.Length > 13) productInfo.EANPapier = productInfo.EANPapier.Substring(0, 13);

            productInfo.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;
            productInfo.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName") ?? string.Empty;


            XElement xDescrDetail = xProduct.Element("DescriptiveDetail");
            if (xDescrDetail != null)
            {
                // The category is computed first because Liste175 takes it as input together with
                // every ProductFormDetail value and the code dictionary. Without
                // DescriptiveDetail, both ids keep their defaults.
                productInfo.IdCategorie = Conversion.Liste150_Categories((string)xDescrDetail.XPathSelectElement("ProductForm") ?? string.Empty);
                productInfo.IdFormatFichier = Conversion.Liste175(xDescrDetail.XPathSelectElements("ProductFormDetail").Select(x => (string)x).ToList(), code2IdFormatFichierDictionary, productInfo.IdCategorie);
            }

            // This feed always marks products as visible and not PNB.
            productInfo.NonVisible = false;
            productInfo.PNB = false;

            byte notificationType = 0;
            // A missing element parses "0". A non-numeric value, or one above 255, fails TryParse
            // and leaves 0.
            byte.TryParse((string)xProduct.Element("NotificationType") ?? "0", out notificationType);
            productInfo.NotificationType = notificationType;

            return productInfo;
        }

        /// <summary>
        /// Rejects the movement, setting its state to Invalide, when its own EANNumerique is empty
        /// or its stored XML2 product does not have ProductComposition equal to "00". The
        /// productInfo argument is not read.
        /// </summary>
        public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
        {
            if (string.IsNullOrEmpty(mouvement.EANNumerique))
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }

            // A missing ProductComposition reads as an empty string, so it also fails the test.
            if (((string)mouvement.XML2.XPathSelectElement("DescriptiveDetail/ProductComposition") ?? string.Empty) != "00")
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
                return false;
            }

            return true;

        }

        /// <summary>
        /// This feed declares no sub-products, so null is returned rather than a list.
        /// </summary>
        public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
        {
            return null;
        }

        /// <summary>
        /// Returns two entries in fixed order, one per ResourceContentType. Each entry is empty
        /// when its link is missing. The list is empty when the product has no CollateralDetail.
        /// </summary>
        public override List<string> GetFeuilletageLinks(XElement xProduct)
        {
            List<string> res = new List<string>();
            XElement xCollateral = xProduct.Element("CollateralDetail");
            if (xCollateral != null)
            {
                res.Add((string)xCollateral.XPathSelectElement("SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink") ?? string.Empty);
                res.Add((string)xCollateral.XPathSelectElement("SupportingResource[ResourceContentType='16']/ResourceVersion/ResourceLink") ?? string.Empty);
            }

            return res;
        }

        /// <summary>
        /// Assembles the full ONIXData of one movement from its XML2 product. The distributor id
        /// comes from the file, and the platform name is the file's SenderName.
        /// </summary>
        public override ONIXData LoadONIX(ImportsFichiers_FichierONIXMouvement mouvement, List<ImportsFichiers_FichierONIXMouvement> sousProducts,
            ImportsFichiers_FichierONIX fichier, Dictionary<string, short> code2IdFormatFichierDictionary, Dictionary<string, int> code2IdLocaliteDictionary, Dictionary<string, int> code2IdDeviceDictionary, RefonteDataContext rdc)
        {

            ONIXData data = new ONIXData();
            XElement xProduct = mouvement.XML2;
            data.ProductInfo = LoadONIXProductInfo(xProduct, code2IdFormatFichierDictionary);
            data.TitreAuteurs = LoadTitreAuteurs(xProduct);

            //Distributeur générique pour DIlicom. On le surcharge avec les autres sources
            data.IdDistributeur = fichier.IdDistributeur;
            data.CodeDistributeur = codeDistributeur;
            data.Plateforme = fichier.SenderName;


            data.ISBN13 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
            data.ISBN10 = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;

            XElement xDescDetail = xProduct.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
            XElement xCollateral = xProduct.Element("CollateralDetail");

            // Without CollateralDetail, ImageLink keeps whatever ONIXData sets by default.
            if (xCollateral != null)
                data.ImageLink = (string)xCollateral.XPathSelectElement("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion/ResourceLink") ?? string.Empty;


            data.CouverturePourPapier = true; // Pour DILICOM => on peut utiliser l image qui est dans le ONIX, en effet elle contient la couverture seule;
            data.FeuilletageLink = GetFeuilletageLinks(xProduct);
            data.Résumé = xCollateral != null ? (string)xCollateral.XPathSelectElement("TextContent[TextType='03']/Text") ?? string.Empty : string.Empty;
            data.MentionEdition = string.Empty;

            // A missing DescriptiveDetail is replaced by an empty element, so its fields read as
            // empty, as in LoadONIXProductInfo.
            data.CLIL = (string)xDescDetail.XPathSelectElement("Subject[SubjectSchemeIdentifier='29']/SubjectCode") ?? string.Empty;
            // A missing weight value is passed as "0" and a missing unit as empty.
            // Conversion.Poids combines the two.
            data.Poids = Conversion.Poids((string)xDescDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentValue") ?? "0", (string)xDescDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentUnit") ?? string.Empty);
            // Either extent type is accepted when the unit matches. The first matching Extent in
            // document order wins.
            data.Pagination = (string)xDescDetail.XPathSelectElement("Extent[(ExtentType='05' or ExtentType='10') and ExtentUnit='03']/ExtentValue") ?? string.Empty;

            data.Description = (string)xDescDetail.XPathSelectElement("ProductFormDescription") ?? string.Empty;


            data.Protection = Conversion.Liste144((string)xDescDetail.Element("EpubTechnicalProtection") ?? string.Empty);
            data.Usages = new List<ONIXData.ONIXUsageData>();
            // Each usage is added to the list before its fields are set. Quantité is assigned only
            // when the quantity parses as an int, otherwise it keeps its default.
            foreach (var item in xDescDetail.XPathSelectElements("EpubUsageConstraint"))
            {
                var usage = new ONIXData.ONIXUsageData();
                data.Usages.Add(usage);
                usage.Utilisation = Conversion.Liste145((string)item.Element("EpubUsageType") ?? string.Empty);
                usage.Limitation = Conversion.Liste146((string)item.Element("EpubUsageStatus") ?? string.Empty);
                int quantite = 0;
                if (int.TryParse((string)item.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out quantite))
                    usage.Quantité = quantite ;
                usage.Unité = Conversion.Liste147((string)item.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
            }

            //ProductSupply
            foreach (XElement xSupply in xProduct.Elements("ProductSupply"))
            {
                // The distributor name is taken from the first ProductSupply whose role-06
                // supplier has a non-empty name. Later supplies do not overwrite it.
                if (string.IsNullOrEmpty(data.Distributeur))
                    data.Distributeur = (string)xSupply.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierName") ?? string.Empty;

                // Country ids are collected only when the supply has a type-04 price. So
                // listePaysId is non-empty only when xPrice is non-null, and the market loop below
                // can dereference xPrice.
                XElement xPrice = xSupply.XPathSelectElement("SupplyDetail/Price[PriceType='04']");
                List<int> listePaysId = new List<int>();
                if (xPrice != null)
                {
                    string pays = (string)xSupply.XPathSelectElement("Market/Territory/RegionsIncluded") ?? string.Empty;
                    // "WORLD" maps to the fixed id 74. Any other region code goes through
                    // Conversion.Pays.
                    if (pays == "WORLD")
                    {
                        listePaysId.Add(74);
                    }
                    else
                    {
                        int? idPays = Conversion.Pays(pays, code2IdLocaliteDictionary);
                        if (idPays.HasValue)
                            listePaysId.Add((int)idPays);
                    }

                    // The space-separated country list is used only when the region gave no id.
                    // For example, "FR BE CH" yields one id per code that Conversion.Pays
                    // resolves.
                    if (listePaysId.Count == 0)
                    {
                        var liste = ((string)xSupply.XPathSelectElement("Market/Territory/CountriesIncluded") ?? string.Empty).Split(' ');
                        foreach (var paysL in liste)
                        {
                            int? idPays = Conversion.Pays(paysL, code2IdLocaliteDictionary);
                            if (idPays.HasValue)
                                listePaysId.Add((int)idPays);
                        }
                    }
                }

                // One market is built per country id. Each shares the same publication date,
                // currency, availability and price read from this supply.
                foreach (int idPays in listePaysId)
                {
                    ONIXData.ONIXMarcheData marche = new ONIXData.ONIXMarcheData();
                    marche.DateParution = Conversion.Liste67_55_Date((string)xSupply.XPathSelectElement("MarketPublishingDetail/MarketDate[MarketDateRole='01']/Date"));

                    marche.IdPays = idPays;

                    marche.IdDevise = Conversion.Liste96_Devises((string)xPrice.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary);

                    // GetId is called only when Liste54_65_Dispo returns a value. Otherwise
                    // IdDisponibilite stays null.
                    marche.IdDisponibilite = Conversion.Liste54_65_Dispo((string)xSupply.XPathSelectElement("SupplyDetail/ProductAvailability"), false)?.GetId();
                    // A market with no resolved availability is dropped entirely, price included,
                    // so each market that is kept carries the one price built here.
                    if (marche.IdDisponibilite != null)
                    {
                        ONIXData.ONIXPrixData prix = new ONIXData.ONIXPrixData();
                        prix.IdTypePrix = Constants.Enregistrement.TypePrix.IdPrixVente; //TTC
                        decimal pt;
                        // The amount is parsed with en-us rules, so "12.99" gives 12.99. A missing
                        // or unparsable amount leaves 0, which TestCompletude reports as code 6.
                        decimal.TryParse((string)xPrice.XPathSelectElement("PriceAmount") ?? "0", System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.GetCultureInfo("en-us"), out pt);
                        prix.PrixTTC = pt;
                        prix.TVA = null;

                        prix.PrixDateDebut = Conversion.Liste67_55_Date((string)xPrice.XPathSelectElement("PriceDate[PriceDateRole='14']/Date"));
                        prix.PrixDateFin = Conversion.Liste67_55_Date((string)xPrice.XPathSelectElement("PriceDate[PriceDateRole='15']/Date"));

                        marche.Prix.Add(prix);

                        marche.Url = string.Empty;

                        data.Marches.Add(marche);
                    }
                }
            }

            data.Accessibilites = new List<ONIXData.ONIXAccessData>();
            // Codes whose label row has ComplementLibelle set. Only for these is the free-text
            // feature description copied.
            List<string> liste175Others = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ComplementLibelle == true).Select(x => x.CodeONIX).ToList();
            foreach (var item in xDescDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']"))
            {
                string codeONIX = (string)item.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(codeONIX))
                {
                    // Feature type 09 values are looked up in label list "196". Values with no
                    // label row are skipped.
                    var access = BuildONIXDATA(rdc, "196", codeONIX);
                    if (access != null)
                    {
                        if (liste175Others.Contains(codeONIX))
                            access.ComplementLibelle = (string)item.XPathSelectElement("ProductFormFeatureDescription") ?? string.Empty;
                        data.Accessibilites.Add(access);
                    }
                }
            }

            // Feature type 12 values are looked up in label list "143", without complement text.
            foreach (var item in xDescDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']"))
            {
                string codeONIX = (string)item.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;
                if (!string.IsNullOrEmpty(codeONIX))
                {
                    var access = BuildONIXDATA(rdc, "143", codeONIX);
                    if (access != null)
                    {
                        data.Accessibilites.Add(access);
                    }
                }
            }
            // Every ProductContentType value is looked up in label list "81". Unknown values
            // produce null and are skipped.
            foreach (var item in xDescDetail.XPathSelectElements("ProductContentType"))
            {
                var access = BuildONIXDATA(rdc, "81", item.Value);
                if (access != null)
                {
                    data.Accessibilites.Add(access);
                }
            }

            // The product counts as accessible only if at least one entry was found and no entry
            // has an empty code or code "08" or "09". For example, entries "10" and "08" give
            // false.
            data.IsAccessible = data.Accessibilites != null && data.Accessibilites.Count > 0 && !data.Accessibilites.Any(x => string.IsNullOrEmpty(x.CodeONIX) || x.CodeONIX == "08" || x.CodeONIX == "09");

            return data;
        }

        /// <summary>
        /// Returns null unless a label row exists for the list and code pair. Otherwise it copies
        /// that row's id, label and rank, then its group's name and rank. Each field is read by its
        /// own query, and SingleOrDefault throws if several label rows share the pair.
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
                // The group fields are read using the IdGroupe just assigned. With no matching
                // group, they take their default values.
                access.LibelleGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.LibelleGroupe).SingleOrDefault();
                access.RangGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.Rang).SingleOrDefault();

                return access;
            }
            return null;
        }

        /// <summary>
        /// Returns the first failing check as a code: 8 for a downloadable file with no file
        /// format, 1 for no market, then per market in list order 2 country, 3 currency, 4 date, 5
        /// availability, 6 zero price. Returns 0 when all checks pass.
        /// </summary>
        public override byte TestCompletude(ONIXData onixData)
        {
            if (onixData.ProductInfo.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger && onixData.ProductInfo.IdFormatFichier == null)
                return 8;

            if (onixData.Marches.Count == 0)
                return 1;

            foreach (var item in onixData.Marches)
            {
                if (item.IdPays == null)
                    return 2;

                if (item.IdDevise == null)
                    return 3;

                if (item.DateParution == null)
                    return 4;

                if (item.IdDisponibilite == null)
                    return 5;

                // Reading Prix[0] relies on LoadONIX adding each market only after adding its
                // price.
                if (item.Prix[0].PrixTTC == 0)
                    return 6;
            }
            return 0;
        }

        /// <summary>
        /// Reads the first title and subtitle and each Contributor of DescriptiveDetail. Missing
        /// values become empty strings.
        /// </summary>
        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            TitreAuteurs titreAuteurs = new TitreAuteurs
            {
                Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty,
                SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty
            };
            titreAuteurs.Auteurs = new List<Auteur>();
            foreach (var item in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                var auteur = new Auteur
                {
                    CodeContribution = Conversion.List17CodeContribution((string)item.Element("ContributorRole") ?? string.Empty),
                    NomPersonne = (string)item.Element("PersonNameInverted") ?? string.Empty
                };
                // When PersonNameInverted is empty and NamesBeforeKey is present, the name becomes
                // the KeyNames value, a comma and space, then the NamesBeforeKey value. When only
                // KeyNames is present, it is used alone. When both are missing, the name stays
                // empty.
                if (string.IsNullOrEmpty(auteur.NomPersonne))
                {
                    var KeyNames = (string)item.Element("NamesBeforeKey") ?? string.Empty;
                    var NamesBefore = (string)item.Element("KeyNames") ?? string.Empty;
                    if (!string.IsNullOrEmpty(KeyNames))
                    {
                        auteur.NomPersonne = NamesBefore + ", " + KeyNames;
                    }
                    else if (!string.IsNullOrEmpty(NamesBefore))
                    {
                        auteur.NomPersonne = NamesBefore;
                    }
                }
                auteur.NomCollectivite = (string)item.Element("CorporateName") ?? string.Empty;


                titreAuteurs.Auteurs.Add(auteur);
            }
            // Contributors are sorted by contribution code. OrderBy is stable, so contributors
            // with the same code keep their document order.
            titreAuteurs.Auteurs = titreAuteurs.Auteurs.OrderBy(a => a.CodeContribution).ToList();

            return titreAuteurs;
        }
    }
}
