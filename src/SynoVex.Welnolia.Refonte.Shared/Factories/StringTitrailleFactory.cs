/*
 * Builds text renderings of a record's titles: a display heading (zone 1), a list title, sort-key
 * parts and a "Contient" line (zone 7.4). Each overload that takes TitrailleDetails converts it
 * through TitrailleFactory and then delegates to the matching Zone1 or Zone7_4 overload. The zone
 * 1 builders work in three passes: ensemble or series titles first, then the current or journal
 * title, then contained titles or elements. A separator variable carries across the passes because
 * each item chooses how the next item joins it. GenerateTitraille also tracks where the natural
 * title begins, so it can insert an optional physical description there at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.Factories
{
	/// <summary>
	/// Holds static methods only and keeps no state; every builder writes to a StringBuilder or
	/// list that it creates, or to one it receives.
	/// </summary>
	public class StringTitrailleFactory
	{
		/// <summary>
		/// Builds the display heading for zone 1: set or series titles, the current or journal
		/// title, contained titles and their mentions. The optional physical description is
		/// inserted at the natural title position. Draft and deleted records return a fixed label.
		/// Categories other than Oeuvre, Revue and Produit throw NotSupportedException.
		/// </summary>
		public static string GenerateTitraille(TitrailleDetails titrailleDetails, string descriptionPhysiqueToInsert = null)
		{
			return GenerateTitraille(TitrailleFactory.GenerateTitrailleDetailsZone1(titrailleDetails), descriptionPhysiqueToInsert);
		}

		/// <summary>
		/// Appends to a single builder in a fixed order, because later steps rely on sb.Length to
		/// record insertion offsets. Produit elements recurse back into this method through
		/// GroupElementsContenus.
		/// </summary>
		public static string GenerateTitraille(TitrailleDetailsZone1 titrailleDetailsZone1, string descriptionPhysiqueToInsert = null)
		{
			switch (titrailleDetailsZone1.Categorie)
			{
				case CategorieEnregistrement.Inconnu:
					return "«En cours de rédaction»";
				case CategorieEnregistrement.Supprimé:
					return "«Supprimé»";
				default:
					if (titrailleDetailsZone1.Categorie != CategorieEnregistrement.Oeuvre
						&& titrailleDetailsZone1.Categorie != CategorieEnregistrement.Revue
						&& titrailleDetailsZone1.Categorie != CategorieEnregistrement.Produit)
						throw new NotSupportedException();

					// Ne pas utiliser string.Join car le séparateur est spécifique à chaque item à join
					StringBuilder sb = new StringBuilder(128);
					// Fallback insertion point taken from the ensemble titles. A value of 0 means
					// it is not set, and it is used only when titreNaturelOffset stays null.
					int titreNaturelStart = 0;
					// Empty before the first item. After each item it becomes ". " if the item has
					// no numbering, or ", " after a numbering. Example: ensemble "A" numbered "3"
					// followed by current title "T" gives "A. 3, T".
					string separator = "";
					switch (titrailleDetailsZone1.Categorie)
					{
						case CategorieEnregistrement.Oeuvre:
							if (titrailleDetailsZone1.TitreEnsembleList != null)
								foreach (var titreEnsemble in titrailleDetailsZone1.TitreEnsembleList)
								{
									sb.Append(separator);
									if (titreEnsemble.TitreDetails == null)
									{
										sb.Append("(Néant)");
										// Only the first "(Néant)" records the position; later
										// empty ensembles keep the earlier start.
										if (titreNaturelStart == 0)
											titreNaturelStart = sb.Length;
									}
									else
									{
										// The start variable is passed by reference, so this call
										// can record a position within the running heading.
										sb.Append(titreEnsemble.TitreDetails.TitreNorme(ref titreNaturelStart));
									}

									// A mention marked global is written once with the whole
									// heading, so it is not repeated after each ensemble title
									// here.
									if (!titreEnsemble.MentionGlobale)
										AppendMentionsIf(sb, titreEnsemble.MentionList);

									if (String.IsNullOrEmpty(titreEnsemble.Numerotation))
									{
										separator = ". ";
									}
									else
									{
										sb.Append(". ");
										sb.Append(titreEnsemble.Numerotation);
										separator = ", ";
									}
								}
							break;
						case CategorieEnregistrement.Revue:
							if (titrailleDetailsZone1.SerieList != null)
								foreach (var serie in titrailleDetailsZone1.SerieList)
								{
									sb.Append(separator);
									sb.Append(serie.Titre.TitreNorme());
									// Only the last part number of each series is shown. A null or
									// empty list leaves the series unnumbered and uses ". " as the
									// next separator.
									var lastNumeroPartie = serie.NumeroPartieList == null ? null : serie.NumeroPartieList.LastOrDefault();
									if (String.IsNullOrEmpty(lastNumeroPartie))
									{
										separator = ". ";
									}
									else
									{
										sb.Append(". ");
										sb.Append(lastNumeroPartie);
										separator = ", ";
									}
								}
							break;
					}

					// Absolute index in sb where the description should go. It stays null until a
					// current, journal or contained title sets it, and the first value set wins.
					int? titreNaturelOffset = null;
					switch (titrailleDetailsZone1.Categorie)
					{
						case CategorieEnregistrement.Oeuvre:
							if (titrailleDetailsZone1.TitreCourant != null)
							{
								sb.Append(separator);
								if (titrailleDetailsZone1.TitreCourant.IsEmpty())
								{
									sb.Append("(Néant)");
								}
								else
								{
									// insideStart is relative to the normalized title, so adding
									// the builder length before the append turns it into an
									// absolute index. Example: sb length 12 and insideStart 4 give
									// offset 16.
									int outsideStart = sb.Length;
									int insideStart = 0;
									sb.Append(titrailleDetailsZone1.TitreCourant.TitreNorme(ref insideStart));
									titreNaturelOffset = outsideStart + insideStart;
								}
								separator = ". ";
							}
							AppendMentionsIf(sb, titrailleDetailsZone1.MentionList);
							break;
						case CategorieEnregistrement.Revue:
							// With no journal title, "(Néant)" is written only if there were no
							// series either. The insertion point then falls at the current end of
							// the text.
							if (titrailleDetailsZone1.TitreRevueDetails == null)
							{
								if (titrailleDetailsZone1.SerieList == null)
									sb.Append("(Néant)");
								if (titreNaturelOffset == null)
									titreNaturelOffset = sb.Length;
							}
							else
							{
								sb.Append(separator);
								int titreOffset = 0;
								// The offset is computed before the append, because sb.Length at
								// that moment is where the journal title will start.
								var titreOutputRevueDetails = titrailleDetailsZone1.TitreRevueDetails.TitreNorme(ref titreOffset);
								if (titreNaturelOffset == null)
									titreNaturelOffset = sb.Length + titreOffset;
								sb.Append(titreOutputRevueDetails);
							}
							break;
						// Produit has no ensemble or series pass and no separator, so its current
						// title starts the heading.
						case CategorieEnregistrement.Produit:
							if (titrailleDetailsZone1.TitreCourant != null)
							{
								if (titrailleDetailsZone1.TitreCourant.IsEmpty())
								{
									sb.Append("(Néant)");
								}
								else
								{
									int outsideStart = sb.Length;
									int insideStart = 0;
									sb.Append(titrailleDetailsZone1.TitreCourant.TitreNorme(ref insideStart));
									titreNaturelOffset = outsideStart + insideStart;
								}
							}
							break;
					}

					switch (titrailleDetailsZone1.Categorie)
					{
						case CategorieEnregistrement.Oeuvre:
							if (titrailleDetailsZone1.TitreContenuList != null)
							{
								// Mentions are deferred so that a run of contained titles shares
								// one mention block. A title with its own MentionList flushes the
								// previous group and starts a new sentence. Example: A(m1), B(no
								// list), C(m2) gives "A ; B / m1. C / m2", before any type
								// prefixes.
								IList<string> mentionListToAdd = null;

								// Holds the previous item's type. Repeating that type gives "et
								// de" instead of repeating "précédé de" or "suivi de". Capitalized
								// forms are used when the item opens a mention group, since it
								// then follows ". ".
								byte currentIdTypeTitreTest = 0;
								foreach (var titreContenu in titrailleDetailsZone1.TitreContenuList)
								{
									if (titreContenu.MentionList != null)
									{
										if (mentionListToAdd != null)
										{
											AppendMentionsIf(sb, mentionListToAdd);
											separator = ". ";
										}
										mentionListToAdd = titreContenu.MentionList;
									}
									sb.Append(separator);
									byte currentIdTypeTitre = titreContenu.IdTypeTitre;
									if (currentIdTypeTitre != TypeTitre.IdAucun)
									{
										var withMentions = titreContenu.MentionList != null;
										if (currentIdTypeTitre == currentIdTypeTitreTest) sb.Append(withMentions ? "Et de " : "et de ");
										else if (currentIdTypeTitre == TypeTitre.IdPrecedeDe) sb.Append(withMentions ? "Précédé de " : "précédé de ");
										else if (currentIdTypeTitre == TypeTitre.IdSuiviDe) sb.Append(withMentions ? "Suivi de " : "suivi de ");
										else throw new InvalidServerDataException("invalid idTypeTitre: [" + currentIdTypeTitre + "]");
									}
									// Updated for every item, including IdAucun, so "et de" only
									// follows an immediately preceding item of the same type.
									currentIdTypeTitreTest = currentIdTypeTitre;

									if (titreContenu.TitreDetails == null)
									{
										sb.Append("(Néant)");
										if (titreNaturelOffset == null)
											titreNaturelOffset = sb.Length;
									}
									else
									{
										int titreOffset = 0;
										var titreInterne = titreContenu.TitreDetails.TitreNorme(ref titreOffset);
										if (titreNaturelOffset == null)
											titreNaturelOffset = sb.Length + titreOffset;
										sb.Append(titreInterne);
									}

									// Titles inside a group are joined with " ; ", unless a new
									// mention group resets the separator to ". " first.
									separator = " ; ";
								}
								// Flushes the last group's mentions. A null list writes nothing.
								AppendMentionsIf(sb, mentionListToAdd);
							}
							break;
						case CategorieEnregistrement.Produit:
							if (titrailleDetailsZone1.ElementContenuList != null)
							{
								// The description is handed to the first element, so it lands
								// inside that element's rendering.
								GroupElementsContenus(sb, titrailleDetailsZone1.ElementContenuList, descriptionPhysiqueToInsert);
								// Cleared so the final step below does not add the description a
								// second time.
								descriptionPhysiqueToInsert = null; // deja insere a sa place naturelle
							}
							break;
					}

					// The insertion point is chosen in order: first the recorded title offset,
					// then the ensemble start, otherwise the end of the text. A leading space is
					// added in every case.
					if (descriptionPhysiqueToInsert != null)
					{
						descriptionPhysiqueToInsert = " " + descriptionPhysiqueToInsert;
						if (titreNaturelOffset != null)
							sb.Insert(titreNaturelOffset.Value, descriptionPhysiqueToInsert);
						else if (titreNaturelStart != 0)
							sb.Insert(titreNaturelStart, descriptionPhysiqueToInsert);
						else
							sb.Append(descriptionPhysiqueToInsert);
					}

					return sb.ToString();
			}
		}

		/// <summary>
		/// Renders each element as a full heading, splits off its trailing mentions and writes the
		/// title in quotes. Mentions are written once per run of consecutive elements whose mention
		/// strings are equal. Example: "A / X", "B / X", "C / Y" gives "A" ; "B" / X. "C" / Y (with
		/// each title in quotes).
		/// </summary>
		static void GroupElementsContenus(StringBuilder sb, IEnumerable<TitrailleDetailsZone1> elementContenuTitrailleDetailsZone1List, string descriptionPhysiqueToInsert = null)
		{
			string currentMentions = null;
			bool first = true;
			string separator = null;
			using (var enumerator = elementContenuTitrailleDetailsZone1List.GetEnumerator())
			{
				// Loops one extra time with end set, so the last group's mentions are flushed
				// before returning.
				while (true)
				{
					bool end = !enumerator.MoveNext();
					string titre, mentions;
					if (end)
					{
						titre = null;
						mentions = null;
					}
					else
					{
						SplitTitraille(GenerateTitraille(enumerator.Current, descriptionPhysiqueToInsert), out titre, out mentions);
					}
					// Only the first element receives the physical description.
					descriptionPhysiqueToInsert = null;
					if (first || end || mentions != currentMentions)
					{
						// On the first element nothing has been collected yet, so there is nothing
						// to flush. An empty mention string, from a heading with no " / ", writes
						// no separator.
						if ((!first || end) && !String.IsNullOrEmpty(currentMentions))
						{
							sb.Append(" / ").Append(currentMentions);
							separator = ". ";
						}
						if (end)
							return;
						currentMentions = mentions;
					}

					// The separator is " ; " inside a group, or ". " right after a flushed mention
					// block.
					if (!first)
						sb.Append(separator);
					first = false;
					separator = " ; ";
					sb.Append("\"").Append(titre).Append("\"");
				}
			}
		}

		/// <summary>
		/// Splits at the last " / ", unless a ". " follows it, which means more text comes after
		/// those mentions. In that case the whole text is kept as the title. Example: "T / M" gives
		/// "T" and "M", while "T / M. U" gives the whole string and "". An index of 0 is not
		/// treated as a split.
		/// </summary>
		static void SplitTitraille(string titraille, out string titre, out string mentions)
		{
			var lastIndexOf = titraille.LastIndexOf(" / ");
			if (lastIndexOf > 0 && titraille.LastIndexOf(". ") > lastIndexOf)
				lastIndexOf = -1;
			if (lastIndexOf > 0)
			{
				titre = titraille.Substring(0, lastIndexOf);
				mentions = titraille.Substring(lastIndexOf + 3);
			}
			else
			{
				titre = titraille;
				mentions = "";
			}
		}

		public static string GenerateListTitre(TitrailleDetails titrailleDetails)
		{
			return GenerateListTitre(TitrailleFactory.GenerateTitrailleDetailsZone1(titrailleDetails));
		}

		/// <summary>
		/// Follows the same passes as GenerateTitraille, but writes no mentions, tracks no
		/// insertion offsets and uses ListTitre for journals. Produit elements are listed
		/// recursively and joined with ". ".
		/// </summary>
		public static string GenerateListTitre(TitrailleDetailsZone1 titrailleDetailsZone1)
		{
			switch (titrailleDetailsZone1.Categorie)
			{
				case CategorieEnregistrement.Inconnu:
					return "«En cours de rédaction»";
				case CategorieEnregistrement.Supprimé:
					return "«Supprimé»";
				default:
					if (titrailleDetailsZone1.Categorie != CategorieEnregistrement.Oeuvre
						&& titrailleDetailsZone1.Categorie != CategorieEnregistrement.Revue
						&& titrailleDetailsZone1.Categorie != CategorieEnregistrement.Produit)
						throw new NotSupportedException();

					// Ne pas utiliser string.Join car le séparateur est spécifique à chaque item à join
					StringBuilder sb = new StringBuilder(128);
					string separator = "";
					switch (titrailleDetailsZone1.Categorie)
					{
						case CategorieEnregistrement.Oeuvre:
							if (titrailleDetailsZone1.TitreEnsembleList != null)
								foreach (var titreEnsemble in titrailleDetailsZone1.TitreEnsembleList)
								{
									sb.Append(separator);
									if (titreEnsemble.TitreDetails == null)
									{
										sb.Append("(Néant)");
									}
									else
									{
										sb.Append(titreEnsemble.TitreDetails.TitreNorme());
									}

									if (String.IsNullOrEmpty(titreEnsemble.Numerotation))
									{
										separator = ". ";
									}
									else
									{
										sb.Append(". ");
										sb.Append(titreEnsemble.Numerotation);
										separator = ", ";
									}
								}

							break;
						case CategorieEnregistrement.Revue:
							if (titrailleDetailsZone1.SerieList != null)
								foreach (var serie in titrailleDetailsZone1.SerieList)
								{
									sb.Append(separator);
									sb.Append(serie.Titre.TitreNorme());
									var lastNumeroPartie = serie.NumeroPartieList == null ? null : serie.NumeroPartieList.LastOrDefault();
									if (String.IsNullOrEmpty(lastNumeroPartie))
									{
										separator = ". ";
									}
									else
									{
										sb.Append(". ");
										sb.Append(lastNumeroPartie);
										separator = ", ";
									}
								}

							break;
					}

					switch (titrailleDetailsZone1.Categorie)
					{
						case CategorieEnregistrement.Oeuvre:
							if (titrailleDetailsZone1.TitreCourant != null)
							{
								sb.Append(separator);
								if (titrailleDetailsZone1.TitreCourant.IsEmpty())
								{
									sb.Append("(Néant)");
								}
								else
								{
									sb.Append(titrailleDetailsZone1.TitreCourant.TitreNorme());
								}
								separator = ". ";
							}
							break;
						case CategorieEnregistrement.Revue:
							if (titrailleDetailsZone1.TitreRevueDetails == null)
							{
								if (titrailleDetailsZone1.SerieList == null)
									sb.Append("(Néant)");
							}
							else
							{
								sb.Append(separator);
								sb.Append(titrailleDetailsZone1.TitreRevueDetails.ListTitre());
							}
							break;
						case CategorieEnregistrement.Produit:
							if (titrailleDetailsZone1.TitreCourant != null)
							{
								if (titrailleDetailsZone1.TitreCourant.IsEmpty())
								{
									sb.Append("(Néant)");
								}
								else
								{
									int titreOffset = 0;
									sb.Append(titrailleDetailsZone1.TitreCourant.TitreNorme(ref titreOffset));
								}
							}
							break;
					}

					switch (titrailleDetailsZone1.Categorie)
					{
						case CategorieEnregistrement.Oeuvre:
							if (titrailleDetailsZone1.TitreContenuList != null)
							{
								// Uses the same prefix rules as the heading: a repeated type gives
								// "et de", and an unknown type throws InvalidServerDataException.
								byte currentIdTypeTitreTest = 0;
								foreach (var titreContenu in titrailleDetailsZone1.TitreContenuList)
								{
									sb.Append(separator);
									byte currentIdTypeTitre = titreContenu.IdTypeTitre;
									if (currentIdTypeTitre != TypeTitre.IdAucun)
									{
										var withMentions = titreContenu.MentionList != null;
										if (currentIdTypeTitre == currentIdTypeTitreTest) sb.Append(withMentions ? "Et de " : "et de ");
										else if (currentIdTypeTitre == TypeTitre.IdPrecedeDe) sb.Append(withMentions ? "Précédé de " : "précédé de ");
										else if (currentIdTypeTitre == TypeTitre.IdSuiviDe) sb.Append(withMentions ? "Suivi de " : "suivi de ");
										else throw new InvalidServerDataException("invalid idTypeTitre: [" + currentIdTypeTitre + "]");
									}
									currentIdTypeTitreTest = currentIdTypeTitre;

									if (titreContenu.TitreDetails == null)
									{
										sb.Append("(Néant)");
									}
									else
									{
										sb.Append(titreContenu.TitreDetails.TitreNorme());
									}

									separator = " ; ";
								}
							}
							break;
						case CategorieEnregistrement.Produit:
							if (titrailleDetailsZone1.ElementContenuList != null)
							{
								// Each element is rendered through this same method, so nested
								// elements repeat their own passes.
								foreach (var elementUnitaire in titrailleDetailsZone1.ElementContenuList)
								{
									sb.Append(separator);
									sb.Append(GenerateListTitre(elementUnitaire));
									separator = ". ";
								}
							}
							break;
					}

					return sb.ToString();
			}
		}

		public static string GenerateSortTitre(TitrailleDetails titrailleDetails)
		{
			return GenerateSortTitre(TitrailleFactory.GenerateTitrailleDetailsZone1(titrailleDetails));
		}

		/// <summary>
		/// The parts are produced by GenerateSortTitres and passed whole to
		/// FrenchCulture.NormalizeCompareString, which produces the comparison string.
		/// </summary>
		public static string GenerateSortTitre(TitrailleDetailsZone1 titrailleDetailsZone1)
		{
			return FrenchCulture.NormalizeCompareString(GenerateSortTitres(titrailleDetailsZone1));
		}

		public static IList<string> GenerateSortTitres(TitrailleDetails titrailleDetails)
		{
			return GenerateSortTitres(TitrailleFactory.GenerateTitrailleDetailsZone1(titrailleDetails));
		}

		/// <summary>
		/// Returns the sort parts in heading order, without separators, mentions or "et de"
		/// prefixes. Numberings and last part numbers are added as separate entries. Draft and
		/// deleted records give an empty read-only list.
		/// </summary>
		public static IList<string> GenerateSortTitres(TitrailleDetailsZone1 titrailleDetailsZone1)
		{
			switch (titrailleDetailsZone1.Categorie)
			{
				case CategorieEnregistrement.Inconnu:
					return CollectionUtils.EmptyReadOnlyList<string>();
				case CategorieEnregistrement.Supprimé:
					return CollectionUtils.EmptyReadOnlyList<string>();
				default:
					if (titrailleDetailsZone1.Categorie != CategorieEnregistrement.Oeuvre
						&& titrailleDetailsZone1.Categorie != CategorieEnregistrement.Revue
						&& titrailleDetailsZone1.Categorie != CategorieEnregistrement.Produit)
						throw new NotSupportedException();

					var sb = new List<string>();
					switch (titrailleDetailsZone1.Categorie)
					{
						case CategorieEnregistrement.Oeuvre:
							if (titrailleDetailsZone1.TitreEnsembleList != null)
								foreach (var titreEnsemble in titrailleDetailsZone1.TitreEnsembleList)
								{
									if (titreEnsemble.TitreDetails == null)
									{
										sb.Add("(Néant)");
									}
									else
									{
										sb.AddRange(titreEnsemble.TitreDetails.SortTitres());
									}

									if (!String.IsNullOrEmpty(titreEnsemble.Numerotation))
									{
										sb.Add(titreEnsemble.Numerotation);
									}
								}

							break;
						case CategorieEnregistrement.Revue:
							if (titrailleDetailsZone1.SerieList != null)
								foreach (var serie in titrailleDetailsZone1.SerieList)
								{
									sb.AddRange(serie.Titre.SortTitres());
									var lastNumeroPartie = serie.NumeroPartieList == null ? null : serie.NumeroPartieList.LastOrDefault();
									if (!String.IsNullOrEmpty(lastNumeroPartie))
									{
										sb.Add(lastNumeroPartie);
									}
								}

							break;
					}

					switch (titrailleDetailsZone1.Categorie)
					{
						case CategorieEnregistrement.Oeuvre:
							if (titrailleDetailsZone1.TitreCourant != null)
							{
								// An empty entry marks the boundary between the ensemble part and
								// the current title. It is added only when something precedes it,
								// so the list never starts with "".
								if (sb.Count != 0) // separateur
									sb.Add("");

								if (titrailleDetailsZone1.TitreCourant.IsEmpty())
								{
									sb.Add("(Néant)");
								}
								else
								{
									sb.AddRange(titrailleDetailsZone1.TitreCourant.SortTitres());
								}
							}
							break;
						case CategorieEnregistrement.Revue:
							if (titrailleDetailsZone1.TitreRevueDetails == null)
							{
								if (titrailleDetailsZone1.SerieList == null)
								{
									if (sb.Count != 0) // separateur
										sb.Add("");

									sb.Add("(Néant)");
								}
							}
							else
							{
								if (sb.Count != 0) // separateur
									sb.Add("");

								sb.AddRange(titrailleDetailsZone1.TitreRevueDetails.SortTitres());
							}
							break;
						case CategorieEnregistrement.Produit:
							if (titrailleDetailsZone1.TitreCourant != null)
							{
								if (titrailleDetailsZone1.TitreCourant.IsEmpty())
								{
									sb.Add("(Néant)");
								}
								else
								{
									sb.AddRange(titrailleDetailsZone1.TitreCourant.SortTitres());
								}
							}
							break;
					}

					switch (titrailleDetailsZone1.Categorie)
					{
						case CategorieEnregistrement.Oeuvre:
							if (titrailleDetailsZone1.TitreContenuList != null)
							{
								// A single boundary entry is placed before all contained titles,
								// not one between each title.
								if (sb.Count != 0) // separateur
									sb.Add("");

								foreach (var titreContenu in titrailleDetailsZone1.TitreContenuList)
								{
									if (titreContenu.TitreDetails == null)
									{
										sb.Add("(Néant)");
									}
									else
									{
										sb.AddRange(titreContenu.TitreDetails.SortTitres());
									}
								}
							}
							break;
						case CategorieEnregistrement.Produit:
							if (titrailleDetailsZone1.ElementContenuList != null)
							{
								foreach (var elementContenu in titrailleDetailsZone1.ElementContenuList)
								{
									// Element parts are appended directly, with no boundary entry
									// between elements.
									sb.AddRange(GenerateSortTitres(elementContenu));
								}
							}
							break;
					}

					return sb;
			}
		}

		public static string GenerateZone7_4(TitrailleDetails titrailleDetails)
		{
			return GenerateZone7_4(TitrailleFactory.GenerateTitrailleDetailsZone7_4(titrailleDetails));
		}

		/// <summary>
		/// Returns "" when there are neither contained titles nor elements. Otherwise the text
		/// begins with "Contient" for a record that gathers works (IsRéunit), or with "Contient
		/// aussi" in other cases. Contained titles take priority over elements.
		/// </summary>
		public static string GenerateZone7_4(TitrailleDetailsZone7_4 titrailleDetailsZone7_4)
		{
			if (titrailleDetailsZone7_4.TitreContenuList == null && titrailleDetailsZone7_4.ElementContenuList == null)
				return "";

			// Ne pas utiliser string.Join car le séparateur est spécifique à chaque item à join
			StringBuilder sb = new StringBuilder(128);

			sb.Append(titrailleDetailsZone7_4.IsRéunit ? "Contient" : "Contient aussi");
			sb.Append(" : ");

			if (titrailleDetailsZone7_4.TitreContenuList != null)
			{
				var titreContenuNativeGrouper = new TitreContenuNativeGrouper(true);

				// The first group's mentions come from the explicit list. Failing that, they are
				// set to "" when the first contained title has no mentions of its own. Otherwise
				// they are left unset.
				if (titrailleDetailsZone7_4.MentionListFirstGroupe != null)
				{
					titreContenuNativeGrouper.SetMentionsNatives(MentionsCalculeesFactory.MentionsToString(titrailleDetailsZone7_4.MentionListFirstGroupe));
				}
				else if (titrailleDetailsZone7_4.TitreContenuList.Count > 0 && titrailleDetailsZone7_4.TitreContenuList[0].MentionList == null)
				{
					titreContenuNativeGrouper.SetMentionsNatives("");
				}

				foreach (var titreContenu in titrailleDetailsZone7_4.TitreContenuList)
				{
					string titreNative = titreContenu.TitreDetails == null
											?
												"(Néant)"
											:
												titreContenu.TitreDetails.TitreNorme();
					var titreContenuMentions = MentionsCalculeesFactory.MentionsToString(titreContenu.MentionList);

					// The third argument is true exactly when MentionsToString returned a non-null
					// string for this title.
					titreContenuNativeGrouper.AddTitreContenu(titreNative, titreContenu.IdTypeTitre, titreContenuMentions != null, titreContenuMentions);
				}
				sb.Append(titreContenuNativeGrouper.BuildTitraille(false));
			}
			else if (titrailleDetailsZone7_4.ElementContenuList != null)
			{
				var titrailleDetailsZone1Liste = titrailleDetailsZone7_4.ElementContenuList.Select(ec => TitrailleFactory.GenerateTitrailleDetailsZone1(ec));
				// Elements are converted to zone 1 details and grouped without a physical
				// description.
				GroupElementsContenus(sb, titrailleDetailsZone1Liste);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Writes nothing for a null or empty list. Otherwise the first mention follows " / " and
		/// each later one follows " ; ". Example: ["A", "B"] gives " / A ; B".
		/// </summary>
		private static void AppendMentionsIf(StringBuilder sb, IList<string> mentionList)
		{
			if (mentionList != null && mentionList.Count > 0)
			{
				string separator = "" + " / ";
				foreach (var mention in mentionList)
				{
					sb.Append(separator);
					sb.Append(mention);
					separator = "" + " ; ";
				}
			}
		}
	}
}
