/*
 * Builds display text for the titles of contained records, and computes a normalized title string
 * for each title id of records held in Enregistrement_Redaction. GroupTitresContenus runs through
 * the contained records and uses SplitTitraille to cut each native titraille into a title and its
 * trailing mentions. It quotes the titles and adds a " / mentions" group whenever the mentions
 * change. TryGenerateForRedaction marks found records as revue or produit before generating them.
 * The GetTitreNormeDictionary overloads then send each title to the oeuvre, revue or produit
 * resolver by those sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
	public partial class EnregistrementTitrailleFactory
	{
		/// <summary>
		/// Titles are indexed into the other factory's TitrailleNative by id. A skip at or past the
		/// list length yields "". Example with A and B under mentions "m", then C with none: "A" ;
		/// "B" / m. "C".
		/// </summary>
		private string GroupTitresContenus(List<int> idIsuContenuList, EnregistrementTitrailleFactory enregistrementsContenusTitrailleFactory, string prefix = "", int skip = 0, int max = Int32.MaxValue)
		{
			// retourne la liste des titres contenus, groupés par mentions
			if (idIsuContenuList.Count <= skip)
			{
				return "";
			}
			var sb = new StringBuilder(prefix);
			string currMentions = null;
			bool first = true;
			string separator = null;
			using (var enumerator = idIsuContenuList.Skip(skip).Take(max).GetEnumerator())
			{
				// The loop makes one extra pass after the last item (end = true), so the mentions
				// of the final group still get written.
				while (true)
				{
					bool end = !enumerator.MoveNext();
					string currTitre, mentions;

					if (end)
					{
						currTitre = null;
						mentions = null;
					}
					else
					{
						this.SplitTitraille(enregistrementsContenusTitrailleFactory.TitrailleNative[enumerator.Current].Item1, out currTitre, out mentions);
					}

					// A group boundary is the first item, the extra end pass, or any change of
					// mentions.
					if (first || end || mentions != currMentions)
					{
						// Empty mentions close a group without a " / " marker, and the separator
						// stays " ; ".
						if ((!first || end) && currMentions != "")
						{
							sb.Append(@" / ").Append(currMentions);
							// After a mentions marker, the next title is set off by ". " instead
							// of " ; ".
							separator = @". ";
						}
						if (end)
						{
							break;
						}
						currMentions = mentions;
					}
					if (!first)
					{
						sb.Append(separator);
					}
					first = false;
					// Reset after every title, so ". " applies only to the first title that
					// follows a mentions marker.
					separator = @" ; ";
					sb.Append('"').Append(currTitre).Append('"');
				}
			}
			return sb.ToString();
		}

		private void SplitTitraille(string titraille, out string titre, out string mentions)
		{
			// on extrait les mentions de titre d'un titraille
			int mark = titraille.LastIndexOf(@" / ");
			// If a ". " comes after the slash, the text is a list of contained titles. In "A / m.
			// B" the whole string stays the title with empty mentions.
			if (mark > 0 && titraille.LastIndexOf(@". ") > mark)
				mark = -1;	// les " / " qu'on a trouvé sont en fait des séparateurs de titres de contenus
			// The test is mark > 0, not >= 0, so a leading " / " is never taken as a split point.
			if (mark > 0)
			{
				titre = titraille.Substring(0, mark);
				// Adding 3 skips the three-character " / " separator itself.
				mentions = titraille.Substring(mark + 3);
			}
			else
			{
				titre = titraille;
				mentions = "";
			}
		}

		// si le enregistrements sont dans Enregistrement_Redaction, remplissent à la volée
		private List<int> TryGenerateForRedaction(List<int> idsEnregistrement)
		{
			// An empty input comes back as the same list instance, with no database query.
			if (idsEnregistrement.Count == 0)
			{
				return idsEnregistrement;
			}

			// Only records that have at least one redaction title are taken. ToDictionary throws
			// if two rows share an IdEnregistrement.
			var ndDictionary = m_RefonteDataContext.Enregistrement_Redaction.Where(er => idsEnregistrement.Contains(er.IdEnregistrement) && er.Enregistrement_RedactionTitre.Any()).ToDictionary(er => er.IdEnregistrement);
			if (ndDictionary.Count == 0)
			{
				return idsEnregistrement;
			}
			foreach (var nd in ndDictionary.Values)
			{
				// A record can land in both sets. The static GetTitreNormeDictionary then lets the
				// produit value win.
				if (nd.IsRevue)
				{
					IdsRevue.Add(nd.IdEnregistrement);
				}
				if (nd.IsProduit)
				{
					IdsProduit.Add(nd.IdEnregistrement);
				}
			}

			var idsTrouves = ndDictionary.Keys.ToList();
			GenerateForRedaction(idsTrouves, ndDictionary);
			// Except removes the handled ids and also collapses duplicates in the ids that remain.
			return idsEnregistrement.Except(idsTrouves).ToList();
		}

		private Dictionary<int/*idTitre*/, string> GetTitreNormeDictionary(IList<Enregistrement_RedactionTitre> ertList)
		{
			// Passes neantForNull as false, so titles that cannot be resolved stay null rather
			// than becoming EMPTY_TITRE.
			return GetTitreNormeDictionary(ertList, false, this.IdsRevue, this.IdsProduit, this.m_RefonteDataContext);
		}

		/// <summary>
		/// Each title id gets exactly one entry, read by its record's kind (a periodical's or a product's
		/// titles by theirs). Revue and produit results are written after the oeuvre ones but cover
		/// disjoint ids, since those ids are excluded from the oeuvre query. A record in both sets ends
		/// with the produit value.
		/// </summary>
		private static Dictionary<int/*idTitre*/, string> GetTitreNormeDictionary(IList<Enregistrement_RedactionTitre> ertList, bool neantForNull, HashSet<int> idsRevue, HashSet<int> idsProduit, RefonteDataContext rdc)
		{
			var titre_list = GetOeuvreTitreNormeDictionary(ertList.Where(ert => !idsProduit.Contains(ert.IdEnregistrement) && !idsRevue.Contains(ert.IdEnregistrement)), neantForNull, rdc);
			foreach (var kv in GetRevueTitreNormeDictionary(ertList.Where(ert => idsRevue.Contains(ert.IdEnregistrement)), neantForNull, rdc))
				titre_list[kv.Key] = kv.Value;
			foreach (var kv in GetProduitTitreNormeDictionary(ertList.Where(ert => idsProduit.Contains(ert.IdEnregistrement)), neantForNull, rdc))
				titre_list[kv.Key] = kv.Value;
			return titre_list;
		}

		public static Dictionary<int/*idTitre*/, string> GetOeuvreTitreNormeDictionary(IEnumerable<Enregistrement_RedactionTitre> ertList, bool neantForNull, RefonteDataContext rdc)
		{
			int dummyTitlePrefix = 0;
			// Every title first gets an entry built from its own Titre XML. ToDictionary throws on
			// a repeated title Id. The prefix out-value is shared and never read.
			var titre_list = ertList.ToDictionary(ert => ert.Id, ert => TitreCalipseUtils.TitreNormeFromTitreDetailsXml(ert.Titre, ref dummyTitlePrefix));
			// Titles with no XML of their own fall back to their oeuvre's title.
			var idsTitresAndOeuvres = ertList.Where(ert => ert.Titre == null && ert.IdOeuvre != null).Select(ert => new { IdTitre = ert.Id, IdOeuvre = ert.IdOeuvre.Value }).ToList();
			if (idsTitresAndOeuvres.Count > 0)
			{
				var idOeuvreList = idsTitresAndOeuvres.Select(x => x.IdOeuvre).Distinct().ToList();
				// Oeuvres with a null Titre are left out of the query, so their titles keep the
				// value computed above.
				var titre_details_dic = rdc.Oeuvre_Oeuvre.Where(oo => idOeuvreList.Contains(oo.Id) && oo.Titre != null).ToDictionary(oo => oo.Id, oo => oo.Titre);
				foreach (var titresAndOeuvre in idsTitresAndOeuvres)
				{
					var idTitre = titresAndOeuvre.IdTitre;
					var idOeuvre = titresAndOeuvre.IdOeuvre;
					XElement titre_details;
					if (titre_details_dic.TryGetValue(idOeuvre, out titre_details))
					{
						titre_list[idTitre] = TitreCalipseUtils.TitreNormeFromTitreDetailsXml(titre_details, ref dummyTitlePrefix);
					}
				}
			}
			if (neantForNull)
			{
				// The ToList snapshot is needed because writing to the dictionary while
				// enumerating it would throw.
				foreach (var item in titre_list.Where(kv => kv.Value == null).ToList())
				{
					titre_list[item.Key] = EMPTY_TITRE;
				}
			}
			return titre_list;
		}

		private static Dictionary<int/*idTitre*/, string> GetRevueTitreNormeDictionary(IEnumerable<Enregistrement_RedactionTitre> ertList, bool neantForNull, RefonteDataContext rdc)
		{
			int prefixNotUsed = 0;
			// Every title starts as null, so titles with neither XML nor a serie stay null unless
			// neantForNull is set.
			var titre_list = ertList.ToDictionary(ert => ert.Id, ert => (string)null);
			foreach (var ert in ertList.Where(ert => ert.Titre != null))
			{
				// IsOpp titles use the general title-details parser. All other titles are parsed
				// as revue title details.
				if (ert.IsOpp)
				{
					titre_list[ert.Id] = TitreCalipseUtils.TitreNormeFromTitreDetailsXml(ert.Titre, ref prefixNotUsed);
				}
				else
				{
					var titreXml = TitreCalipseUtils.TitreRevueDetailsFromXml(ert.Titre);
					titre_list[ert.Id] = titreXml.TitreNorme(ref prefixNotUsed);
				}
			}

			// Titles with no XML take the title of their revue serie from GetIssnTitresAutorites.
			var idsTitresAndSeries = ertList.Where(ert => ert.Titre == null && ert.IdSerieRevue != null).Select(ert => new { IdTitre = ert.Id, IdSerieRevue = ert.IdSerieRevue.Value }).ToList();
			if (idsTitresAndSeries.Count > 0)
			{
				var idSerieRevueList = idsTitresAndSeries.Select(x => x.IdSerieRevue).Distinct().ToList();
				var titre_revue_dic = SerieDataService.GetIssnTitresAutorites(idSerieRevueList, rdc);
				foreach (var titresAndSerie in idsTitresAndSeries)
				{
					var idTitre = titresAndSerie.IdTitre;
					var idSerieRevue = titresAndSerie.IdSerieRevue;
					// Reads index 1 of the entry returned for the serie. The dictionary indexer
					// throws if the serie is absent from the result.
					string titre_revue = titre_revue_dic[idSerieRevue][1];
					titre_list[idTitre] = titre_revue;
				}
			}
			if (neantForNull)
			{
				foreach (var item in titre_list.Where(kv => kv.Value == null).ToList())
				{
					titre_list[item.Key] = EMPTY_TITRE;
				}
			}
			return titre_list;
		}

		private static Dictionary<int/*idTitre*/, string> GetProduitTitreNormeDictionary(IEnumerable<Enregistrement_RedactionTitre> ertList, bool neantForNull, RefonteDataContext rdc)
		{
			int dummyTitlePrefix = 0;
			// Resolution runs like the oeuvre path, with an extra fallback to the revue serie
			// afterwards.
			var titre_list = ertList.ToDictionary(ert => ert.Id, ert => TitreCalipseUtils.TitreNormeFromTitreDetailsXml(ert.Titre, ref dummyTitlePrefix));

			var idsTitresAndOeuvres = ertList.Where(ert => ert.Titre == null && ert.IdOeuvre != null).Select(ert => new { IdTitre = ert.Id, IdOeuvre = ert.IdOeuvre.Value }).ToList();
			if (idsTitresAndOeuvres.Count > 0)
			{
				var idOeuvreList = idsTitresAndOeuvres.Select(x => x.IdOeuvre).Distinct().ToList();
				var titre_details_dic = rdc.Oeuvre_Oeuvre.Where(oo => idOeuvreList.Contains(oo.Id) && oo.Titre != null).ToDictionary(oo => oo.Id, oo => oo.Titre);
				foreach (var titresAndOeuvre in idsTitresAndOeuvres)
				{
					var idTitre = titresAndOeuvre.IdTitre;
					var idOeuvre = titresAndOeuvre.IdOeuvre;
					XElement titre_details;
					if (titre_details_dic.TryGetValue(idOeuvre, out titre_details))
					{
						titre_list[idTitre] = TitreCalipseUtils.TitreNormeFromTitreDetailsXml(titre_details, ref dummyTitlePrefix);
					}
				}
			}
			// Both fallbacks select on Titre == null. When a title has an IdOeuvre and an
			// IdSerieRevue, the serie value written here replaces the oeuvre one.
			var idsTitresAndSeries = ertList.Where(ert => ert.Titre == null && ert.IdSerieRevue != null).Select(ert => new { IdTitre = ert.Id, IdSerieRevue = ert.IdSerieRevue.Value }).ToList();
			if (idsTitresAndSeries.Count > 0)
			{
				var idSerieRevueList = idsTitresAndSeries.Select(x => x.IdSerieRevue).ToList();
				var titre_revue_dic = SerieDataService.GetIssnTitresAutorites(idSerieRevueList, rdc);
				foreach (var titresAndSerie in idsTitresAndSeries)
				{
					var idTitre = titresAndSerie.IdTitre;
					var idSerieRevue = titresAndSerie.IdSerieRevue;
					string titre_revue = titre_revue_dic[idSerieRevue][1];
					titre_list[idTitre] = titre_revue;
				}
			}
			// When neantForNull is set, any title still null after both fallbacks becomes
			// EMPTY_TITRE.
			if (neantForNull)
			{
				foreach (var item in titre_list.Where(kv => kv.Value == null).ToList())
				{
					titre_list[item.Key] = EMPTY_TITRE;
				}
			}
			return titre_list;
		}
	}
}
