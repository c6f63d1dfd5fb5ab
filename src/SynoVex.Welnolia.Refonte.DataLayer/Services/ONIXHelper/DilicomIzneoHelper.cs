/*
 * Turns ONIX XML from one fixed distributor into import objects: header details for the file,
 * identifiers and format for each product, then full product data (titles, contributors,
 * protection, usage limits, markets with prices), and finally a numeric completeness code.
 * LoadONIX builds the full ONIXData by calling LoadONIXProductInfo, LoadTitreAuteurs and
 * GetFeuilletageLinks on the same product element, and TestCompletude then inspects that result.
 * The distributor constant is shared: LoadONIXFichierInfo looks it up in the database, and
 * LoadONIX copies it into each product. Every XPath is relative to the element passed in, either
 * the ONIX root or a Product.
 */
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    /// <summary>
    /// specifically deals with Dilicom  ONIX files type StocklivreDILICOM_DIS
    /// </summary>
    public class DilicomIzneoHelper : ONIXHelper
    {
        /// <summary>
        /// Fixed distributor code, not read from the file: it selects the commercial department
        /// below and is copied as-is into every ONIXData.
        /// </summary>
        const string codeDistributeur = "3019000000207";

        public override ONIXFichierInfo LoadONIXFichierInfo( XElement onix, RefonteDataContext rdc )
        {
            ONIXFichierInfo retour = new ONIXFichierInfo();
            retour.ONIX = onix;

            // SingleOrDefault gives null when no department carries this code and throws when more
            // than one does.
            Societe_DepartementCommercial distributeur = rdc.Societe_DepartementCommercial.SingleOrDefault( dc => dc.CnufDistributeur == codeDistributeur );
            // A missing distributor only records an error message; the header is still read, and
            // IdDistributeur ends up null through the ?. operator.
            if(distributeur == null)
            {
                retour.Error = "Pas d'identifiant distributeur valide";
            }
            retour.IdDistributeur = distributeur?.IdActeurJuridique;
            // Only a sender identifier whose SenderIDType is 06 is kept; any other type yields an
            // empty string.
            retour.SenderIdentifier = (string)onix.XPathSelectElement( "Header/Sender/SenderIdentifier[SenderIDType='06']/IDValue" ) ?? string.Empty;
            retour.SenderName = (string)onix.XPathSelectElement( "Header/Sender/SenderName" ) ?? string.Empty;
            retour.ContactName = string.Empty;
            retour.EmailAddress = string.Empty;
            string sentDateTimeString = (string)onix.XPathSelectElement( "Header/SentDateTime" ) ?? string.Empty;
            DateTime sentDateTime;
            // The format needs eight date digits, a literal T, four hour-minute digits and a
            // literal Z. The Z is matched as text, so no UTC conversion happens. An absent or
            // unparsable value leaves SentDateTime unset.
            if(!string.IsNullOrEmpty( sentDateTimeString ) && DateTime.TryParseExact( sentDateTimeString, "yyyyMMdd'T'HHmm'Z'", CultureInfo.InvariantCulture, DateTimeStyles.None, out sentDateTime ))
                retour.SentDateTime = sentDateTime;
            return retour;
        }

        public override ONIXProductInfo LoadONIXProductInfo(
                                    XElement xProduct,
                                    Dictionary<string, short> code2IdFormatFichierDictionary
            )
        {
            ONIXProductInfo retour = new ONIXProductInfo();

            // The digital EAN comes from the product's own identifier, while the paper EAN comes
            // from a related product under relation code 13.
            retour.EANNumerique = (string)xProduct.XPathSelectElement( "ProductIdentifier[ProductIDType='03']/IDValue" ) ?? string.Empty;
            retour.EANPapier = (string)xProduct.XPathSelectElement( "RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03']/IDValue" ) ?? string.Empty;
            // Hyphens are removed only when the raw value is longer than 13 characters, and the
            // first 13 characters are kept. For example, 978-2-1234-5678-9 (17 characters) becomes
            // 9782123456789.
            if(retour.EANNumerique.Length > 13)
            {
                retour.EANNumerique = retour.EANNumerique.Replace( "-", "" ).Substring( 0, 13 );
            }
            // The paper EAN is only truncated; its hyphens are not removed.
            if(retour.EANPapier.Length > 13)
            {
                retour.EANPapier = retour.EANPapier.Substring( 0, 13 );
            }
            retour.Reference = (string)xProduct.Element( "RecordReference" ) ?? string.Empty;
            retour.Marque = (string)xProduct.XPathSelectElement( "PublishingDetail/Publisher/PublisherName" ) ?? string.Empty;
            XElement xDescription = xProduct.Element( "DescriptiveDetail" );
            // Without DescriptiveDetail, IdCategorie and IdFormatFichier keep their defaults. The
            // category is converted first because Liste175 takes it as an argument when mapping
            // the ProductFormDetail codes.
            if(xDescription != null)
            {
                retour.IdCategorie = Conversion.Liste150_Categories( (string)xDescription.XPathSelectElement( "ProductForm" ) ?? string.Empty );
                retour.IdFormatFichier = Conversion.Liste175(
                    (from x in xDescription.XPathSelectElements( "ProductFormDetail" ) select (string)x).ToList(),
                    code2IdFormatFichierDictionary
                    , retour.IdCategorie );

            }
            retour.NonVisible = false;
            retour.PNB = false;
            byte notificationTypeValue = 0;
            // TryParse sets the value to 0 on failure, so a missing, non-numeric or above-255
            // NotificationType becomes 0.
            byte.TryParse( (string)xProduct.Element( "NotificationType" ) ?? "0", out notificationTypeValue );
            retour.NotificationType = notificationTypeValue;
            return retour;
        }

        public override bool ValidateMouvement(
                    ImportsFichiers_FichierONIXMouvement mouvement,
                    ONIXProductInfo productInfo
            )
        {
            // The movement itself is marked invalid here, so the caller sees the Invalide state as
            // well as the false return.
            if(string.IsNullOrEmpty( mouvement.EANNumerique ))
            {
                mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide; //note : pas de ean numerique
                return false;
            }
            return true;
        }

        public override List<string> GetSousProductsReference( ImportsFichiers_FichierONIXMouvement mouvement )
        {
            // Returns null, not an empty list.
            return null; //pas de produit lié dans ONIX Dilicom
        }

        public override List<string> GetFeuilletageLinks( XElement xProduct )
        {
            // When CollateralDetail exists, the list always holds exactly two entries: content
            // type 15 first, then 16, with an empty string for a missing one. When it is absent,
            // the list is empty.
            List<string> retour = new List<string>();
            XElement xCollateralDetail = xProduct.Element( "CollateralDetail" ); //WS-1233 : importons FC = "front cover" ou RF = "reverse front" pour le feuilletage,
            if(xCollateralDetail != null) //idéalement il faudrait ajouter un champ dans les metadata inteernes : resourcecontenttype, resourcemode & resourceform permettraient de distinguer ces champs
            {
                retour.Add( (string)xCollateralDetail.XPathSelectElement( "SupportingResource[ResourceContentType='15']/ResourceVersion/ResourceLink" ) ?? string.Empty );//returns null si SupportingResource pas trouvé
                retour.Add( (string)xCollateralDetail.XPathSelectElement( "SupportingResource[ResourceContentType='16']/ResourceVersion/ResourceLink" ) ?? string.Empty );
            }
            return retour;
        }

        public override ONIXData LoadONIX(
            ImportsFichiers_FichierONIXMouvement mouvement,
            List<ImportsFichiers_FichierONIXMouvement> sousProducts,
            ImportsFichiers_FichierONIX fichier,
            Dictionary<string, short> code2IdFormatFichierDictionary,
            Dictionary<string, int> code2IdLocaliteDictionary,
            Dictionary<string, int> code2IdDeviceDictionary,
            RefonteDataContext rdc )
        {
            ONIXData retour = new ONIXData();
            // XML2 holds the Product element; every later lookup in this method is relative to it.
            XElement xProduct = mouvement.XML2;
            retour.ProductInfo = LoadONIXProductInfo( xProduct, code2IdFormatFichierDictionary );
            retour.TitreAuteurs = LoadTitreAuteurs( xProduct );
            // The distributor id comes from the file record, not from a new database lookup.
            retour.IdDistributeur = fichier.IdDistributeur;
            retour.CodeDistributeur = codeDistributeur;
            retour.Plateforme = fichier.SenderName;
            retour.ISBN13 = (string)xProduct.XPathSelectElement( "ProductIdentifier[ProductIDType='15']/IDValue" ) ?? string.Empty;
            retour.ISBN10 = (string)xProduct.XPathSelectElement( "ProductIdentifier[ProductIDType='02']/IDValue" ) ?? string.Empty;
            XElement xDescription = xProduct.Element( "DescriptiveDetail" ) ?? new XElement( "DescriptiveDetail" );
            XElement xCollateralDetail = xProduct.Element( "CollateralDetail" );
            if(xCollateralDetail != null)
            {
                // ImageLink is assigned only when CollateralDetail exists. Résumé below instead
                // falls back to an empty string through ?. and ??.
                retour.ImageLink = (string)xCollateralDetail.XPathSelectElement( "SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion[ResourceForm='01']/ResourceLink" ) ?? string.Empty;
            }
            //pas d'élément pour savoir si on doit only update the digital record or the digital and linked paper record   at reception
            //selon l'emplacement du tag ResourceVersion ResourceLink (pour digital record) or PaperResourceVersion ResourceLink (pour papier)
            retour.CouverturePourPapier = true;//when false, does not update image in the linked paper record
            retour.FeuilletageLink = GetFeuilletageLinks( xProduct );
            retour.Résumé = (string)xCollateralDetail?.XPathSelectElement( "TextContent[TextType='03']/Text" )??string.Empty;
            retour.MentionEdition = string.Empty;
            int edition = 0;
            // The edition mention is set only for numbers above 1. For example, 3 gives "3e
            // édition", while 1, 0 or a non-numeric value leave it empty.
            if(int.TryParse( (string)xProduct.XPathSelectElement( "DescriptiveDetail/EditionNumber" ) ?? "0", out edition ) && edition > 1)
                retour.MentionEdition = string.Format( "{0}e édition", edition );

            // A missing DescriptiveDetail is replaced by an empty element, so its fields read as
            // empty, as in LoadONIXProductInfo.
            retour.Poids = Conversion.Poids( (string)xDescription.XPathSelectElement( "Extent[ExtentType='22']/ExtentValue" ) ?? "0", (string)xDescription.XPathSelectElement( "Extent[ExtentType='22']/ExtentUnit" ) ?? string.Empty );
            // Pagination is read only from an extent of type 00 whose unit is 03; other units are
            // ignored.
            retour.Pagination = (string)xDescription.XPathSelectElement( "Extent[ExtentType='00' and ExtentUnit='03']/ExtentValue" ) ?? string.Empty;
            retour.Description = (string)xDescription.XPathSelectElement( "ProductFormDescription" ) ?? string.Empty;

            retour.Protection = Conversion.Liste144( (string)xDescription.Element( "EpubTechnicalProtection" ) ?? string.Empty );
            retour.Usages = new List<ONIXData.ONIXUsageData>();
            // Each usage is added to the list before its fields are filled. Quantité is assigned
            // only when the quantity parses as an int, and otherwise keeps its default.
            foreach(var xUsage in xDescription.XPathSelectElements( "EpubUsageConstraint" ))
            {
                ONIXData.ONIXUsageData usage = new ONIXData.ONIXUsageData();
                retour.Usages.Add( usage );
                usage.Utilisation = Conversion.Liste145( (string)xUsage.Element( "EpubUsageType" ) ?? string.Empty );
                usage.Limitation = Conversion.Liste146( (string)xUsage.Element( "EpubUsageStatus" ) ?? string.Empty );
                int usageCount;
                if(int.TryParse( (string)xUsage.XPathSelectElement( "EpubUsageLimit/Quantity" ) ?? string.Empty, out usageCount ))
                {
                    usage.Quantité = usageCount;
                }
                usage.Unité = Conversion.Liste147( (string)xUsage.XPathSelectElement( "EpubUsageLimit/EpubUsageUnit" ) ?? string.Empty );
            }
            // Distributeur is taken from the first ProductSupply that yields a non-empty role-06
            // supplier name; later supplies cannot overwrite it.
            foreach(XElement xSupply in xProduct.Elements( "ProductSupply" ))
            {
                if(string.IsNullOrEmpty( retour.Distributeur ))
                {
                    retour.Distributeur = (string)xSupply.XPathSelectElement( "SupplyDetail/Supplier[SupplierRole='06']/SupplierName" ) ?? string.Empty;
                }
                //mais à partir d'aujourd'hui , le role=2 (wholesaler) ne dit plus que l'acteur "a un contrat de distribution".
                //la requête (bien testée) "tous les sens 06" permet d'obtenir la societe qui fournit à distributeur , mais pour dispo vente, il faudrait connjaître les 09, or il n'y en a pas
                foreach(XElement xPrice in xSupply.XPathSelectElements( "SupplyDetail/Price[PriceType='02' or PriceType='04']" ))
                {
                    // One market is created per matching price (type 02 or 04), each holding a
                    // single price. A supply with two such prices therefore adds two markets.
                    ONIXData.ONIXMarcheData marche = new ONIXData.ONIXMarcheData();
                    // The territory is read at product level, so every market of the product gets
                    // the same country. WORLD is mapped to France; any other value goes through
                    // the locality dictionary.
                    string zone = (string)xProduct.XPathSelectElement( "PublishingDetail/SalesRights/Territory/RegionsIncluded" ) ?? string.Empty;
                    if(zone == "WORLD")
                    {
                        marche.IdPays = Constants.Global.Localite.IdFrance;
                    }
                    else
                    {
                        marche.IdPays = Conversion.Pays( zone, code2IdLocaliteDictionary );
                    }
                    // A missing CurrencyCode is passed as null to the conversion; TestCompletude
                    // reports a null currency as code 3.
                    marche.IdDevise = Conversion.Liste96_Devises( (string)xPrice.XPathSelectElement( "CurrencyCode" ), code2IdDeviceDictionary );
                    marche.DateParution = Conversion.Liste67_55_Date( (string)xSupply.XPathSelectElement( "MarketPublishingDetail/MarketDate[MarketDateRole='01']/Date" ) ); //tjrs 01
                    // The publication date and availability are read from the supply, not the
                    // price, so every price of one supply shares them.
                    Disponibilite? disp = Conversion.Liste54_65_Dispo( (string)xSupply.XPathSelectElement( "SupplyDetail/ProductAvailability" ), false );//liste 54 ou 65 ???
                    marche.IdDisponibilite = disp?.GetId();
                    ONIXData.ONIXPrixData prix = new ONIXData.ONIXPrixData();
                    prix.IdTypePrix = TypePrix.IdPrixVente;//prix public, bien que finalement le prix soit celui donné par le distributeur
                    decimal prixTTC = 0;
                    // The en-us culture makes the dot the decimal separator, so 12.99 parses as
                    // 12.99. A failed parse leaves 0, which TestCompletude reports as code 6.
                    decimal.TryParse( ( (string)xPrice.XPathSelectElement( "PriceAmount" ) ) ?? "0", NumberStyles.Currency, CultureInfo.GetCultureInfo( "en-us" ), out prixTTC );
                    prix.PrixTTC = prixTTC;
                    decimal tva = 0;
                    // TVA is assigned only when the tax rate parses; otherwise it keeps its
                    // default.
                    if(decimal.TryParse( ( (string)xPrice.XPathSelectElement( "Tax/TaxRatePercent" ) ) ?? string.Empty, NumberStyles.Currency, CultureInfo.GetCultureInfo( "en-us" ), out tva ))
                    {
                        prix.TVA = tva;
                    }
                    // Price dates use roles 14 and 15; when absent, the conversion receives null.
                    prix.PrixDateDebut = Conversion.Liste67_55_Date( (string)xPrice.XPathSelectElement( "PriceDate[PriceDateRole='14']/Date" ) );
                    prix.PrixDateFin = Conversion.Liste67_55_Date( (string)xPrice.XPathSelectElement( "PriceDate[PriceDateRole='15']/Date" ) );
                    marche.Prix.Add( prix );
                    retour.Marches.Add( marche );
                }
            }
            return retour;
        }

        public override byte TestCompletude( ONIXData onixData )
        {
            // Checks run in a fixed order and the first failure returns its code. Format comes
            // first (8, except for the online-file category), then no market (1), then for each
            // market in turn: country 2, currency 3, date 4, availability 5, zero price 6. A
            // result of 0 means complete. For example, a formatted product with no price of type
            // 02 or 04 has no market and returns 1.
            if(onixData.ProductInfo.IdCategorie != Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueEnLigne && onixData.ProductInfo.IdFormatFichier == null)  //format obligatoire sauf pour la categorie 59
            {
                return 8;
            }
            if(onixData.Marches.Count == 0)
            {
                return 1;
            }
            foreach(ONIXData.ONIXMarcheData marche in onixData.Marches)
            {
                if(marche.IdPays == null)
                {
                    return 2;
                }
                if(marche.IdDevise == null)
                {
                    return 3;
                }
                if(marche.DateParution == null)
                {
                    return 4;
                }
                if(marche.IdDisponibilite == null)
                {
                    return 5;
                }
                // Only the first price is checked; markets built by LoadONIX hold exactly one
                // price. An empty Prix list would throw here.
                if(marche.Prix[0].PrixTTC == 0)
                {
                    return 6;
                }
            }
            return 0;
        }

        public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
        {
            TitreAuteurs retour = new TitreAuteurs();
            // XPathSelectElement returns the first match, so only the first TitleElement's title
            // and subtitle are kept.
            retour.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty;
            retour.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty;
            retour.Auteurs = new List<Auteur>();
            foreach (var xContributor in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
            {
                Auteur par = new Auteur();
                par.CodeContribution = Conversion.List17CodeContribution((string)xContributor.Element("ContributorRole") ?? string.Empty);
                par.NomPersonne = (string)xContributor.Element("PersonNameInverted") ?? string.Empty;
                // When PersonNameInverted is absent, the name is built as key name then given
                // names. For example, KeyNames "Nom" with NamesBeforeKey "Prénom" gives "Nom,
                // Prénom". With KeyNames empty but NamesBeforeKey set, the result is ", Prénom",
                // and both empty leaves it empty.
                if (string.IsNullOrEmpty(par.NomPersonne))
                {
                    string PrenomsAvantCle = (string)xContributor.Element("NamesBeforeKey") ?? string.Empty;
                    string NomCle = (string)xContributor.Element("KeyNames") ?? string.Empty;
                    if (!string.IsNullOrEmpty(PrenomsAvantCle))
                    {
                        par.NomPersonne = NomCle + ", " + PrenomsAvantCle;
                    }
                    else if (!string.IsNullOrEmpty(NomCle))
                    {
                        par.NomPersonne = NomCle;
                    }
                }
                // The corporate name is read independently, so a contributor can carry both a
                // person name and a corporate name.
                par.NomCollectivite = (string)xContributor.Element("CorporateName") ?? string.Empty;
                retour.Auteurs.Add(par);
            }
            // OrderBy is a stable sort, so contributors with the same contribution code keep their
            // document order.
            retour.Auteurs = retour.Auteurs.OrderBy(a => a.CodeContribution).ToList();
            return retour;
        }
    }
}
