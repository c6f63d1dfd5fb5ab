/*
 * Converts title data between an XML form and TitreDetails or TitreRevueDetails objects, and
 * derives comparison, normalized, search and sort values from it. A "ts" root holds "t" elements,
 * each with optional "tr", "l", "tc" and up to two "st" children, and a "tpa" attribute marks a
 * parallel title. Review titles wrap "t" and "m" elements in "g" groups whose "tg" attribute is
 * "TP" plus a number or "TDR". Readers throw InvalidOperationException on an unexpected root or
 * child name, while writers drop empty parts and return null when nothing is left. The FromXml and
 * ToXml pairs share these element names, so a change to one side must be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers
{
	public static class TitreCalipseUtils
	{
		/// <summary>
		/// Deeply equal trees, including two nulls, match at once and a single null never matches.
		/// Otherwise both trees are parsed and compared with IsEqual's default options.
		/// </summary>
		public static bool TitresConsideredEqual(XElement titres1, XElement titres2)
		{
			if (XNode.DeepEquals(titres1, titres2))
				return true;
			if (titres1 == null || titres2 == null)
				return false;

			var titres1Details = TitreDetailsFromXml(titres1);
			var titres2Details = TitreDetailsFromXml(titres2);

			return titres1Details.IsEqual(titres2Details);
		}

		/// <summary>
		/// Differs from TitresConsideredEqual only in passing false as IsEqual's second argument.
		/// </summary>
		public static bool TitreDetailsEqual(XElement titres1, XElement titres2)
		{
			if (XNode.DeepEquals(titres1, titres2))
				return true;
			if (titres1 == null || titres2 == null)
				return false;

			var titres1Details = TitreDetailsFromXml(titres1);
			var titres2Details = TitreDetailsFromXml(titres2);

			return titres1Details.IsEqual(titres2Details, false);
		}

		/// <summary>
		/// Null input yields an empty TitreDetails, or null when nullReturnsNull is set. The first
		/// child without "tpa" becomes the main title, and each later one is folded into its
		/// libelle. Children with "tpa" become parallel titles, whatever their position.
		/// </summary>
		public static TitreDetails TitreDetailsFromXml(this XElement titres, bool nullReturnsNull = false)
		{
			if (titres == null)
				return nullReturnsNull ? null : new TitreDetails();

			var titreDetails = new TitreDetails();

			if (titres.Name.LocalName != "ts")
				throw new InvalidOperationException("Invalid titre");

			bool isMainTitrePassed = false;

			foreach (var t in titres.Elements())
			{
				var singleTitre = SingleTitreFromXml(t);

				if (t.Attribute("tpa") != null)
					titreDetails.TitresParalleles.Add(singleTitre);
				else
				{
					if (isMainTitrePassed)
					{
						// If there is also a second Titre Principal, add it in the libelle field (separated by ' *** ')
						var sb = new StringBuilder(titreDetails.Titre.Libelle);
						sb.Append(" *** ");

						int prefix = 0;

						// Appends the extra title's normalized form after the separator. The
						// prefix count it reports is discarded.
						singleTitre.TitreNorme(sb, ref prefix);

						titreDetails.Titre.Libelle = sb.ToString();
					}
					else
					{
						titreDetails.Titre = singleTitre;
						isMainTitrePassed = true;
					}
				}
			}

			return titreDetails;
		}

		/// <summary>
		/// Returns null for null or empty details. The main title is written first with no
		/// attribute, and each parallel title is marked with tpa="1", which is how the reader tells
		/// them apart.
		/// </summary>
		public static XElement TitreDetailsToXml(TitreDetails titreDetails)
		{
			if (titreDetails == null)
				return null;

			if (titreDetails.IsEmpty())
				return null;

			var ts = new XElement("ts");

			var maintitre = SingleTitreToXml(titreDetails.Titre);
			if (maintitre != null)
				ts.Add(maintitre);

			foreach (var titreParallele in titreDetails.TitresParalleles)
			{
				var t = SingleTitreToXml(titreParallele);
				if (t != null)
				{
					t.SetAttributeValue("tpa", "1");
					ts.Add(t);
				}
			}

			// Value joins all descendant text, so this catches a root that received no children.
			if (ts.Value.Length == 0)
				return null;

			return ts;
		}

		public static TitreRevueDetails TitreRevueDetailsFromXml(XElement titre)
		{
			var titreRevueDetails = new TitreRevueDetails();

			if (titre == null)
				return titreRevueDetails;

			if (titre.Name.LocalName != "ts")
				throw new InvalidOperationException("Invalid titre");

			if (!titre.Elements("g").Any())
			{
				return titreRevueDetails;
			}

			// Only the first group decides the flag. For example, tg="TP2" gives true, while "TDR"
			// or a missing attribute gives false.
			titreRevueDetails.IsTitrePrincipalCase = titre.Elements("g").First().Attribute("tg")?.Value.StartsWith("TP") == true;

			foreach (var el in titre.Elements("g"))
			{
				var groupeDeTitres = new TitreRevueDetails.GroupeDeTitres();

				var titreDetails = new TitreDetails();
				// A null Titre keeps the first main title from flushing an empty entry, and lets
				// the check after the loop skip a group that had none.
				titreDetails.Titre = null;

				foreach (var t in el.Elements("t"))
				{
					var singleTitre = SingleTitreFromXml(t);

					if (t.Attribute("tpa") != null)
					{
						titreDetails.TitresParalleles.Add(singleTitre);
					}
					else
					{
						// Each main title closes the previous TitreDetails. For example, t,
						// t[tpa], t gives two entries, with the parallel title in the first.
						// Parallel titles that come before any main title are lost if no main
						// title follows.
						if (titreDetails.Titre != null)
						{
							groupeDeTitres.TitreDetails.Add(titreDetails);

							titreDetails = new TitreDetails();
						}

						titreDetails.Titre = singleTitre;
					}
				}

				if (titreDetails.Titre != null)
				{
					groupeDeTitres.TitreDetails.Add(titreDetails);
				}

				// Falls back to an empty list when the helper returns null.
				groupeDeTitres.Mentions = EnregistrementUtils.MentionsFromXml(el.Elements("m")) ?? new List<string>();

				titreRevueDetails.GroupeDeTitresList.Add(groupeDeTitres);
			}

			return titreRevueDetails;
		}

		public static XElement TitreRevueDetailsToXml(TitreRevueDetails titre)
		{
			var titres = new XElement("ts");

			int j = 0;
			foreach (var groupeDeTitres in titre.GroupeDeTitresList)
			{
				// With the flag set, groups are numbered TP1, TP2 and so on in list order.
				// Otherwise every group gets "TDR".
				string tgValue = (titre.IsTitrePrincipalCase) ? "TP" + (++j) : "TDR";

				var g = new XElement("g", new XAttribute("tg", tgValue));

				foreach (var titreDetails in groupeDeTitres.TitreDetails)
				{
					var t = TitreDetailsToXml(titreDetails);

					// Every entry's "t" elements are flattened into the group, and the reader
					// rebuilds the entry boundaries from the tpa markers.
					if (t != null)
						g.Add(t.Elements().ToArray());
				}

				var xml = EnregistrementUtils.MentionsToXml(groupeDeTitres.Mentions);

				if (xml != null)
					g.Add(xml.Elements().ToArray());

				titres.Add(g);
			}

			// Groups are added even when they are empty, so this is false only for an empty list.
			// In that case the principal case still emits one bare TP1 group.
			if (titres.HasElements)
				return titres;
			if (titre.IsTitrePrincipalCase)
			{
				titres.Add(new XElement("g", new XAttribute("tg", "TP1")));
				return titres;
			}

			return null;
		}

		internal static string TitreNormeFromTitreDetailsXml(this XElement titre, ref int titlePrefix)
		{
			if (titre == null)
				return null;
			return TitreDetailsFromXml(titre).TitreNorme(ref titlePrefix);
		}

		public static bool TitresFromTitreDetailsXml(this XElement titre, out string titreNorme, ref int titlePrefix, out List<string> searchTitres, out List<string> sortTitres)
		{
			return TitresFromTitreDetails(titre == null ? null : TitreDetailsFromXml(titre), out titreNorme, ref titlePrefix, out searchTitres, out sortTitres);
		}

		/// <summary>
		/// Null details set all outputs to null and return false. Otherwise the search list holds
		/// the normalized title, plus the hidden-term variant when that variant exists.
		/// </summary>
		internal static bool TitresFromTitreDetails(TitreDetails titreDetails, out string titreNorme, ref int titlePrefix, out List<string> searchTitres, out List<string> sortTitres)
		{
			if (titreDetails == null)
			{
				titreNorme = null;
				searchTitres = null;
				sortTitres = null;
				return false;
			}

			titreNorme = titreDetails.TitreNorme(ref titlePrefix);
			sortTitres = titreDetails.SortTitres();

			searchTitres = new List<string>(2) {titreNorme};
			var titreNorméWithTermeCaché = titreDetails.TitreNorméWithTermeCaché();
			if (titreNorméWithTermeCaché != null)
				searchTitres.Add(titreNorméWithTermeCaché);

			return true;
		}

		/// <summary>
		/// Parts are trimmed before writing, and tr, tc and st are written only when non-empty,
		/// while "l" is always written. The result is null if every part trims to empty.
		/// </summary>
		public static XElement SingleTitreToXml(TitreDetails.SingleTitre singleTitre)
		{
			if (singleTitre == null || singleTitre.IsEmpty())
				return null;

			var t = new XElement("t");

			string termeRejete = singleTitre.TermeRejete.Trim();
			string lib = singleTitre.Libelle.Trim();
			string termeCache = singleTitre.TermeCache.Trim();
			string sousTitre1 = singleTitre.SousTitre1.Trim();
			string sousTitre2 = singleTitre.SousTitre2.Trim();

			if (termeRejete.Length != 0)
				t.Add(new XElement("tr", termeRejete));
			t.Add(new XElement("l", lib));
			if (termeCache.Length != 0)
				t.Add(new XElement("tc", termeCache));
			if (sousTitre1.Length != 0)
				t.Add(new XElement("st", sousTitre1));
			if (sousTitre2.Length != 0)
				t.Add(new XElement("st", sousTitre2));

			if (t.Value.Length == 0)
				return null;

			return t;
		}

		public static TitreDetails.SingleTitre SingleTitreFromXml(XElement t)
		{
			var singleTitre = new TitreDetails.SingleTitre();

			byte i = 0;
			foreach (var subFields in t.Elements())
			{
				// Names are compared as full XName strings, so an element in a namespace falls to
				// default and throws.
				switch (subFields.Name.ToString())
				{
					case "tr":
						singleTitre.TermeRejete = subFields.Value;
						break;
					case "l":
						singleTitre.Libelle = subFields.Value;
						break;
					case "tc":
						singleTitre.TermeCache = subFields.Value;
						break;
					case "st":
						// The first "st" fills SousTitre1, the second fills SousTitre2, and a
						// third is rejected.
						switch (i++)
						{
							case 0:
								singleTitre.SousTitre1 = subFields.Value;
								break;
							case 1:
								singleTitre.SousTitre2 = subFields.Value;
								break;
							default:
								throw new InvalidOperationException("Invalid titre");
						}
						break;
					default:
						throw new InvalidOperationException("Invalid titre");
				}
			}

			return singleTitre;
		}
	}
}
