/*
 * Maps one ONIX feed into the import data contracts. LoadONIXFichierInfo reads the file header,
 * and LoadONIXProductInfo extracts identifiers and classification for each product.
 * ValidateMouvement then rejects a movement that lacks a digital EAN, lacks a reference starting
 * with PRODUCT_ID, or has a notification type other than 2 or 3. For an accepted movement,
 * LoadONIX builds the full ONIXData, reusing LoadONIXProductInfo, LoadTitreAuteurs and
 * GetFeuilletageLinks, and resolves accessibility labels from the data context through
 * BuildONIXDATA. TestCompletude then returns 0 for complete data or the code of the first missing
 * piece. All XPath queries use unprefixed element names, so they match only elements without a
 * namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using System.Xml.XPath;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using System.Globalization;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
	//	CP-1930 : Import Onix Feedbook
	public class PNBNumilogHelper : ONIXHelper
	{
		/// <summary>
		/// Reads only the Header, and the rdc argument is not used. IdDistributeur stays null and
		/// the contact fields stay empty, so distributor identity comes later from each product's
		/// supply detail in LoadONIX.
		/// </summary>
		public override ONIXFichierInfo LoadONIXFichierInfo(XElement onix, RefonteDataContext rdc)
		{
			var fi = new SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX.ONIXFichierInfo();
			fi.ONIX = onix;
			fi.IdDistributeur = null;
			// Only a sender identifier whose SenderIDType is 06 is taken. A missing element yields
			// an empty string rather than null, as with the other string reads that use ??
			// string.Empty.
			fi.SenderIdentifier = (string)onix.XPathSelectElement("Header/Sender/SenderIdentifier[SenderIDType='06']/IDValue") ?? string.Empty;
			fi.SenderName = (string)onix.XPathSelectElement("Header/Sender/SenderName") ?? string.Empty;

			fi.ContactName = string.Empty;
			fi.EmailAddress = string.Empty;

			//	Date d'envoi
			string sentDateTime = (string)onix.XPathSelectElement("Header/SentDateTime") ?? string.Empty;
			DateTime o;
			// The text must match the pattern exactly: a four-digit year through minutes, then a
			// literal Z. A value with seconds or an offset fails TryParseExact, and SentDateTime
			// is then left unset.
			if (!String.IsNullOrEmpty(sentDateTime) && DateTime.TryParseExact(sentDateTime, "yyyyMMdd'T'HHmm'Z'", CultureInfo.InvariantCulture, DateTimeStyles.None, out o))
				fi.SentDateTime = o;
			return fi;
		}

		/// <summary>
		/// XPathSelectElement returns the first match, so when several identifiers have type 03 or
		/// 15, only the first is kept.
		/// </summary>
		public override ONIXProductInfo LoadONIXProductInfo(XElement xProduct, Dictionary<String, short> code2IdFormatFichierDictionary)
		{
			var pi = new ONIXProductInfo();
			pi.EANNumerique = (string)xProduct.XPathSelectElement("ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;
			pi.EANPapier = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='13']/ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;
			//	CP-1720: gestion PUBLIC
			pi.EANGrandPublic = (string)xProduct.XPathSelectElement("RelatedMaterial/RelatedProduct[ProductRelationCode='31']/ProductIdentifier[ProductIDType='03' or ProductIDType='15']/IDValue") ?? string.Empty;

			// The hyphen clean-up and truncation only run for values longer than 13 characters.
			// For example, "123-4-56-789012-3" has 17 characters, loses its four hyphens and
			// becomes "1234567890123". Values of 13 characters or fewer are kept as read, hyphens
			// included.
			if (pi.EANNumerique.Length > 13)
				pi.EANNumerique = pi.EANNumerique.Replace("-", "").Substring(0, 13);
			if (pi.EANPapier.Length > 13)
				pi.EANPapier = pi.EANPapier.Replace("-", "").Substring(0, 13);
			//	CP-1720: gestion PUBLIC
			if (pi.EANGrandPublic.Length > 13)
				pi.EANGrandPublic = pi.EANGrandPublic.Replace("-", "").Substring(0, 13);

			//	CP-1929 : fusion
			pi.Reference = (string)xProduct.Element("RecordReference") ?? string.Empty;
			pi.Marque = (string)xProduct.XPathSelectElement("PublishingDetail/Publisher/PublisherName") ?? string.Empty;

			// When DescriptiveDetail is absent, IdCategorie and IdFormatFichier keep their default
			// values.
			XElement xDescriptiveDetail = xProduct.Element("DescriptiveDetail");
			if (xDescriptiveDetail != null)
			{
				pi.IdCategorie = Conversion.Liste150_Categories((string)xDescriptiveDetail.XPathSelectElement("ProductForm") ?? string.Empty);
				// Every ProductFormDetail code is passed along with the dictionary and the
				// category computed on the line above, so IdCategorie must be set first.
				pi.IdFormatFichier = Conversion.Liste175(
					xDescriptiveDetail.XPathSelectElements("ProductFormDetail").Select(x => (string)x).ToList(),
					code2IdFormatFichierDictionary, pi.IdCategorie);
			}

			pi.NonVisible = false;
			// Every product read here is flagged PNB and not hidden.
			pi.PNB = true;

			byte notification = 0;
			// A missing element parses as "0". Unparseable text, or a number above 255, also makes
			// TryParse leave 0, and ValidateMouvement then rejects it.
			byte.TryParse((string)xProduct.Element("NotificationType") ?? "0", out notification);
			pi.NotificationType = notification;

			return pi;
		}

		/// <summary>
		/// Checks run in order and stop at the first failure, each one marking the movement
		/// Invalide before returning false. A movement that passes all three keeps its IdEtat
		/// untouched.
		/// </summary>
		public override bool ValidateMouvement(ImportsFichiers_FichierONIXMouvement mouvement, ONIXProductInfo productInfo)
		{
			// This reads the EAN already stored on the movement, not productInfo.EANNumerique.
			if (String.IsNullOrEmpty(mouvement.EANNumerique))
			{
				mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
				return false;
			}

			//	CP-1929 : fusion
			//	on attend un code 02 ou 03 (ok)
			//	et des références avec la forem "PRODUCT_ID_<xxxx>"
			if (!productInfo.Reference.StartsWith("PRODUCT_ID"))
			{
				mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
				return false;
			}

			//	CP-1922
			//	Pour Feedbooks on a des notifications de type 02 et 03
			//	les autres mouvements NotificationType="04" : ne sont pas traités
			//	et sont notifiés comme rejetés fatal.
			if (productInfo.NotificationType != 02 && productInfo.NotificationType != 03)
			{
				mouvement.IdEtat = Constants.ImportsFichiers.FichierONIXEtatMouvement.Invalide;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Products here have no sub-products, and null is returned rather than an empty list.
		/// </summary>
		public override List<string> GetSousProductsReference(ImportsFichiers_FichierONIXMouvement mouvement)
		{
			// Ignore
			return null;
		}

		/// <summary>
		/// The list holds at most one link. With a CollateralDetail but no text of type 14, it
		/// holds a single empty string.
		/// </summary>
		public override List<string> GetFeuilletageLinks(XElement xProduct)
		{
			//	frise
			//	CP-605 ONIX PNB Numilog : feuilletages dans XX_Feuilletage
			var a = new List<string>();
			var collateralDetail = xProduct.Element("CollateralDetail");
			if (collateralDetail != null)
			{
				string link = (string)collateralDetail.XPathSelectElement("TextContent[TextType='14']/Text") ?? string.Empty;
				a.Add(link);
			}
			return a;
		}

		public override ONIXData LoadONIX(
			ImportsFichiers_FichierONIXMouvement mouvement,
			List<ImportsFichiers_FichierONIXMouvement> sousProducts,
			ImportsFichiers_FichierONIX fichier,
			Dictionary<string, short> code2IdFormatFichierDictionary,
			Dictionary<string, int> code2IdLocaliteDictionary,
			Dictionary<string, int> code2IdDeviceDictionary,
			RefonteDataContext rdc)
		{
			var data = new ONIXData();
			var pro = mouvement.XML2;
			// Product info is rebuilt from the movement's XML, independently of the instance given
			// to ValidateMouvement.
			data.ProductInfo = LoadONIXProductInfo(pro, code2IdFormatFichierDictionary);
			data.TitreAuteurs = LoadTitreAuteurs(pro);

			//	CP-1929 : fusion
			data.Plateforme = fichier.SenderName;

			// Unlike EANNumerique, ISBN13 accepts only type 15 and ISBN10 accepts only type 02.
			data.ISBN13 = (string)pro.XPathSelectElement("ProductIdentifier[ProductIDType='15']/IDValue") ?? string.Empty;
			data.ISBN10 = (string)pro.XPathSelectElement("ProductIdentifier[ProductIDType='02']/IDValue") ?? string.Empty;

			// An empty DescriptiveDetail element replaces a missing one, so every later query on
			// it finds nothing instead of dereferencing null.
			XElement xDescriptiveDetail = pro.Element("DescriptiveDetail") ?? new XElement("DescriptiveDetail");
			XElement xCollateralDetail = pro.Element("CollateralDetail");

			if (xCollateralDetail != null)
			{
				// Once this flag is set, ImageLink no longer changes. The flag does not feed
				// CouverturePourPapier, which is set to false below regardless.
				bool trouveCouverturePourPapier = false;

				//	CP-2060 : Image illustration
				//	les ressource sont classées par taille croissante
				//	1. on choisit la plus petite.
				//	2. on prend, si possible, la première taille supérieure à 120px (en prenant toujours la premiere image)
				foreach (var link in xCollateralDetail
				 .XPathSelectElements("SupportingResource[ResourceContentType='01' and ResourceMode='03']/ResourceVersion/ResourceLink")
				 .Select(x => (string)x))
				{
					// Trace with links "a_small", "b_large", "cover_large": the first sets
					// ImageLink, the second replaces it and sets the flag, and the third is not
					// assigned but ends the loop, leaving "b_large". When no link contains
					// "large", the last link wins.
					if (!trouveCouverturePourPapier)
						data.ImageLink = link;

					if (link.Contains("large")) trouveCouverturePourPapier = true;
					if (link.Contains("cover") && link.Contains("large")) break;
				}
			}

			data.CouverturePourPapier = false;
			data.FeuilletageLink = this.GetFeuilletageLinks(pro);

			//	résumé
			data.Résumé = xCollateralDetail != null ? (string)xCollateralDetail.XPathSelectElement("TextContent[TextType='02']/Text") ?? string.Empty : string.Empty;

			//	numérique physique
			data.MentionEdition = string.Empty;

			//	CP-1929 : fusion
			data.Poids = Conversion.Poids(
				(string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentValue") ?? "0",
				(string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='22']/ExtentUnit") ?? string.Empty);

			// Only a page count expressed in unit 03 is taken; counts in other units leave
			// Pagination empty.
			data.Pagination = (string)xDescriptiveDetail.XPathSelectElement("Extent[ExtentType='08' and ExtentUnit='03']/ExtentValue") ?? string.Empty;
			data.Description = (string)xDescriptiveDetail.XPathSelectElement("ProductFormDescription") ?? string.Empty;

			//	CP-1944
			data.Protection = Conversion.Liste144((string)xDescriptiveDetail.Element("EpubTechnicalProtection") ?? string.Empty);

			//	usages
			data.Usages = new List<ONIXData.ONIXUsageData>();
			//	CP-2016 : limitation multiple
			foreach (var usage in xDescriptiveDetail.XPathSelectElements("EpubUsageConstraint"))
			{
				// The entry is added before its fields are filled. Because it is a reference, the
				// later assignments still show in data.Usages.
				var usageData = new ONIXData.ONIXUsageData();
				data.Usages.Add(usageData);

				usageData.Utilisation = Conversion.Liste145((string)usage.Element("EpubUsageType") ?? string.Empty);
				usageData.Limitation = Conversion.Liste146((string)usage.Element("EpubUsageStatus") ?? string.Empty);

				int quantite;
				// Quantité is set only when the text parses as an int. Otherwise it keeps its
				// default, which TestCompletude treats as missing when the limitation is 2.
				if (int.TryParse((string)usage.XPathSelectElement("EpubUsageLimit/Quantity") ?? string.Empty, out quantite))
					usageData.Quantité = quantite;

				usageData.Unité = Conversion.Liste147((string)usage.XPathSelectElement("EpubUsageLimit/EpubUsageUnit") ?? string.Empty);
			}

			//	SupplyDetails
			data.Diffuseur = string.Empty;
			data.CNUFDiffuseur = string.Empty;

			// Distributor name and code come from the first ProductSupply only. Later ones add
			// prices but never change these fields.
			bool first = true;
			//	CP-1929 : fusion
			foreach (var fournisseur in pro.Elements("ProductSupply"))
			{
				//	overwrite distributeur de l'onix
				if (first)
				{
					data.IdDistributeur = null;
					data.Distributeur = (string)fournisseur.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierName") ?? string.Empty;
					data.CodeDistributeur = (string)fournisseur.XPathSelectElement("SupplyDetail/Supplier[SupplierRole='06']/SupplierIdentifier[SupplierIDType='06']/IDValue") ?? string.Empty;
					first = false;
				}

				//	outres
				foreach (var price in fournisseur.XPathSelectElements("SupplyDetail/Price[PriceType='42']"))
				{
					//	CP-1929 : fusion
					//	les codes pays peuvent être en ISO3
					List<int> countries = new List<int>();
					// Countries are separated by single spaces, and each token goes through
					// Conversion.Pays with the locality dictionary. Tokens it maps to null are
					// dropped, so a price whose list yields no id produces no market at all.
					foreach (var c in (((string)price.XPathSelectElement("Territory/CountriesIncluded") ?? string.Empty).Split(' ')))
					{
						var id = Conversion.Pays(c, code2IdLocaliteDictionary);
						if (id.HasValue)
							countries.Add(id.Value);
					}
					//	hack :
					//	CP-1783 : On serait censé dupliquer les marchés par PriceType, mais c'est un alternatif pour un PriceType obligatoire,
					//	donc pas de duplication si la territorialité est double
					foreach (var idpays in countries)
					{
						// One market is created per recognised country per type-42 price. For
						// example, a price listing three known countries yields three markets,
						// each with its own single-price list, all sharing the same currency,
						// date, availability and amount.
						var marche = new ONIXData.ONIXMarcheData();
						marche.IdPays = idpays;
						marche.IdDevise = Conversion.Liste96_Devises(
						(string)price.XPathSelectElement("CurrencyCode"), code2IdDeviceDictionary);

						//	la liste 164 est facultative mais contient souvent des données erronnées
						//	CP-1487 : L’attribut @DateFormat du PublishingDate doit être utilisé pour décoder la date.
						marche.DateParution = Conversion.DateCourte((string)pro.XPathSelectElement("PublishingDetail/PublishingDate[PublishingDateRole='01']/Date"));

						//	Dispo / Disponibilité
						marche.IdDisponibilite = Conversion.Liste54_65_Dispo((string)fournisseur.XPathSelectElement("SupplyDetail/ProductAvailability"), false)?.GetId();

						//	Prix
						var prix = new ONIXData.ONIXPrixData();
						prix.IdTypePrix = TypePrix.IdPrixVente;
						decimal result;
						// Parsing uses the en-us culture with currency style, so "12.99" gives
						// 12.99. A missing or unparseable amount leaves 0, which TestCompletude
						// reports as code 6.
						Decimal.TryParse((string)price.XPathSelectElement("PriceAmount") ?? "0", NumberStyles.Currency, CultureInfo.GetCultureInfo("en-us"), out result);
						prix.PrixTTC = result;
						prix.TVA = null;
						prix.PrixDateDebut = null;
						prix.PrixDateFin = null;
						marche.Prix.Add(prix);

						//	WebShops
						marche.Url = string.Empty;
						data.Marches.Add(marche);
					}
				}
			}

			//  CP-1747
			//	CP-1929 : fusion
			data.Accessibilites = new List<ONIXData.ONIXAccessData>();

			// These are the codes flagged ComplementLibelle in the label table, loaded once before
			// the loops. For access modes with one of these codes, the feature description text is
			// copied into ComplementLibelle.
			var epubAccessRequired = rdc.DescriptionPhysique_AccessLibelle
				.Where(x => x.ComplementLibelle == true)
				.Select(x => x.CodeONIX)
				.ToList();

			//	09 List 196 Access mode
			foreach (var access in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='09']"))
			{
				string code = (string)access.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;

				if (string.IsNullOrEmpty(code)) continue;
				// Codes without a matching label row for list 196 are skipped, because
				// BuildONIXDATA returns null for them.
				var onixData = BuildONIXDATA(rdc, "196", code);
				if (onixData != null)
				{
					if (epubAccessRequired.Contains(code))
					{
						onixData.ComplementLibelle = (string)access.XPathSelectElement("ProductFormFeatureDescription") ?? string.Empty;
					}
					data.Accessibilites.Add(onixData);
				}
			}

			//	12 List 143 Content type
			foreach (var access in xDescriptiveDetail.XPathSelectElements("ProductFormFeature[ProductFormFeatureType='12']"))
			{
				//	List 12 - Content type
				//	code
				string code = (string)access.XPathSelectElement("ProductFormFeatureValue") ?? string.Empty;

				if (string.IsNullOrEmpty(code)) continue;
				var onixData = BuildONIXDATA(rdc, "143", code);
				if (onixData != null)
				{
					data.Accessibilites.Add(onixData);
				}
			}

			//	CP-2151
			//	- ONIX 2.0 - ProductContentType
			foreach (var content in xDescriptiveDetail.XPathSelectElements("ProductContentType"))
			{
				// Unlike the two loops above, empty values are not filtered here and are looked up
				// like any other code.
				var onixData = BuildONIXDATA(rdc, "81", content.Value);
				if (onixData != null)
				{
					data.Accessibilites.Add(onixData);
				}
			}

			//	on remplit le record en conséquence
			data.IsAccessible = data.Accessibilites != null && data.Accessibilites.Count > 0 && !data.Accessibilites.Any(x => string.IsNullOrEmpty(x.CodeONIX) || x.CodeONIX == "08" || x.CodeONIX == "09");
			return data;
		}

		/// <summary>
		/// Returns null when no label row matches the list and code pair; otherwise each field is
		/// filled by its own query. SingleOrDefault throws if more than one row matches, so the
		/// pair is expected to be unique in the table.
		/// </summary>
		private ONIXData.ONIXAccessData BuildONIXDATA(RefonteDataContext rdc, string listeONIX, string codeONIX)
		{
			var test = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).ToList();
			if (test.Count > 0)
			{
				ONIXData.ONIXAccessData access = new ONIXData.ONIXAccessData();
				access.CodeONIX = codeONIX;
				access.IdGroupe = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.IdGroupe).SingleOrDefault();
				access.IdLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Id).SingleOrDefault();
				access.Libelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Libelle).SingleOrDefault();
				access.RangLibelle = rdc.DescriptionPhysique_AccessLibelle.Where(x => x.ListeONIX == listeONIX && x.CodeONIX == codeONIX).Select(x => x.Rang).SingleOrDefault();
				// Group label and rank are looked up by the IdGroupe read above, so these two
				// lines must follow that assignment.
				access.LibelleGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.LibelleGroupe).SingleOrDefault();
				access.RangGroupe = rdc.DescriptionPhysique_AccessGroupe.Where(x => x.Id == access.IdGroupe).Select(x => x.Rang).SingleOrDefault();
				return access;
			}
			return null;
		}

		/// <summary>
		/// Returns 0 when complete; otherwise it returns the code of the first failing check. The
		/// codes are 8 for a downloadable-file category without a file format, 9 for usage
		/// problems, 1 when there is no market, and 2 to 6 for a missing country, currency, date or
		/// availability, or a zero price, in the first faulty market.
		/// </summary>
		public override Byte TestCompletude(ONIXData onixData)
		{
			// CP-1559
			// Attention, la gestion est incomplète, notamment, on ne peut pas mettre le choix des EnQuel (on ne traite pas le <Timing>amount_time</Timing> à <NoOfTimesUsed>nb occurrence</NoOfTimesUsed>)
			// Quand ca sera le cas, il faudra ajuster le contrôle en conséquence

			//	CP-1567 : exception sur la catégorie 57 (facultatif)
			if (onixData.ProductInfo.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger && onixData.ProductInfo.IdFormatFichier == null) return 8;
			//	CP-1472 : On a des usages avec "Set out in user edition" (6)
			if (!onixData.Usages.Any(u => u.Utilisation == 4) && !onixData.Usages.Any(u => u.Utilisation == 6)) return 9;

			// 6 - Units
			if (onixData.Usages.Any(
				u => (u.Utilisation == 6 || u.Utilisation == 4) && u.Limitation == null)) return 9;

			// 1 - Loan (Utilisation)
			// 2 - units unspecified (limitation)
			if (onixData.Usages.Any(u => (u.Utilisation == 6 || u.Utilisation == 4) && u.Limitation == 2 && (u.Quantité == null || u.Unité == null)))
				return 9;

			if (onixData.Marches.Count == 0) return 1;

			foreach (var m in onixData.Marches)
			{
				if (m.IdPays == null) return 2;
				if (m.IdDevise == null) return 3;

				if (m.DateParution == null) return 4;
				if (m.IdDisponibilite == null) return 5;
				// Only the first price is checked; markets built by LoadONIX hold exactly one
				// price each.
				if (m.Prix[0].PrixTTC == 0) return 6;
			}
			return 0;
		}

		public override TitreAuteurs LoadTitreAuteurs(XElement xProduct)
		{
			TitreAuteurs titreAuteurs = new TitreAuteurs();
			// Only the first TitleElement is read for both title and subtitle.
			titreAuteurs.Titre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/TitleText") ?? string.Empty;
			titreAuteurs.SousTitre = (string)xProduct.XPathSelectElement("DescriptiveDetail/TitleDetail/TitleElement/Subtitle") ?? string.Empty;

			titreAuteurs.Auteurs = new List<Auteur>();
			foreach (var col in xProduct.XPathSelectElements("DescriptiveDetail/Contributor"))
			{
				Auteur auteur = new Auteur();
				auteur.CodeContribution = Conversion.List17CodeContribution((string)col.Element("ContributorRole") ?? string.Empty);
				auteur.NomPersonne = (string)col.Element("PersonNameInverted") ?? string.Empty;

				//	ONIX 3.0
				if (String.IsNullOrEmpty(auteur.NomPersonne))
				{
					// NamesBeforeKey lands in lastname and KeyNames in firstname, giving
					// "KeyNames, NamesBeforeKey", for instance "Key, Before". When NamesBeforeKey
					// is empty, the result is KeyNames alone.
					string lastname = (string)col.Element("NamesBeforeKey") ?? string.Empty;
					string firstname = (string)col.Element("KeyNames") ?? string.Empty;
					if (!String.IsNullOrEmpty(lastname))
						auteur.NomPersonne = firstname + ", " + lastname;
					else if (!String.IsNullOrEmpty(firstname))
						auteur.NomPersonne = firstname;
				}
				// The corporate name is read independently, so an entry can carry both a person
				// name and a corporate name, or neither.
				auteur.NomCollectivite = (string)col.Element("CorporateName") ?? string.Empty;
				titreAuteurs.Auteurs.Add(auteur);
			}
			//	CP-1579
			titreAuteurs.Auteurs = titreAuteurs.Auteurs.OrderBy((a) => a.CodeContribution).ToList();
			return titreAuteurs;
		}
	}
}
