/*
 * Splits a record's full title details into the part shown in zone 1 and the remainder shown in
 * zone 7.4. Each static entry point builds a fresh instance, and its fields carry state between
 * steps. FilterForZone1 fills the zone 1 result and sets flags, and FilterForZone7_4 runs it first
 * and then reads them. For works, the helpers must run in order (ensemble titles, then current
 * title, then contained titles), since each reads what the one before wrote. For products,
 * contained items are filtered by family, and those in zone 1 are rendered recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.Shared.Factories
{
	public class TitrailleFactory
	{
		/// <summary>
		/// Placeholders and separators used to build title strings; the groupers put
		/// TitreMentionSeparator between a group of titles and its mentions.
		/// </summary>
		public const string EnCoursDeRédaction = "«En cours de rédaction»";
		public const string Supprimé = "«Supprimé»";
		public const string Néant = "(Néant)";

		public const string TitreSeparator = ". ";
		public const string MentionSeparator = " ; ";
		public const string TitreMentionSeparator = " / ";
		public const string TitreNumerotationSeparator = ". ";
		public const string NumerotationTitreSeparator = ", ";

		/// <summary>
		/// Per-call state: FilterForZone1 and its helpers set these fields and FilterForZone7_4
		/// reads them. The private constructor means every instance comes from one of the static
		/// methods.
		/// </summary>
		private TitrailleDetails m_TitrailleDetails;
		private TitrailleDetailsZone1 m_TitrailleDetailsZone1;
		/// <summary>
		/// True when the source has a contained-titles list, even an empty one; set in
		/// FilterTitreCourant.
		/// </summary>
		private bool m_IsOct;
		/// <summary>
		/// True when dependent ensemble titles remain and no contained title is priority; those
		/// ensemble titles then stand in for the title.
		/// </summary>
		private bool m_UseOppDependantAsTitre;

		public static TitrailleDetailsZone1 GenerateTitrailleDetailsZone1(TitrailleDetails titrailleDetails)
		{
			TitrailleFactory titrailleFactory = new TitrailleFactory();

			return titrailleFactory.FilterForZone1(titrailleDetails);
		}

		public static TitrailleDetailsZone7_4 GenerateTitrailleDetailsZone7_4(TitrailleDetails titrailleDetails)
		{
			TitrailleFactory titrailleFactory = new TitrailleFactory();

			return titrailleFactory.FilterForZone7_4(titrailleDetails);
		}

		private TitrailleFactory()
		{
		}

		private TitrailleDetailsZone1 FilterForZone1(TitrailleDetails titrailleDetails)
		{
			m_TitrailleDetails = titrailleDetails;

			m_TitrailleDetailsZone1 = new TitrailleDetailsZone1
			{
				Categorie = titrailleDetails.Categorie
			};

			// Unknown and deleted records yield only the category; any other category value not
			// listed throws NotSupportedException.
			switch (m_TitrailleDetails.Categorie)
			{
				case CategorieEnregistrement.Oeuvre:
					FilterTitreEnsembleList();
					FilterTitreCourant();
					FilterTitreContenuList();
					m_TitrailleDetailsZone1.UseTitreEnsembleAsTitre = m_UseOppDependantAsTitre;
					break;

				case CategorieEnregistrement.Revue:
					// Series are listed only when there are no revue title details or they are not
					// the main-title case, and only series of the revue category are kept.
					if ((m_TitrailleDetails.TitreRevueDetails == null) || (!m_TitrailleDetails.TitreRevueDetails.IsTitrePrincipalCase))
					{
						m_TitrailleDetailsZone1.SerieList = m_TitrailleDetails.SerieList == null ?
							null :
							m_TitrailleDetails.SerieList.Where(s => s.IdCategorie == Constants.Serie.Categorie.IdRevue).ToList();
					}

					m_TitrailleDetailsZone1.TitreRevueDetails = m_TitrailleDetails.TitreRevueDetails;
					break;

				case CategorieEnregistrement.Produit:
					// A significant product with a current title shows just that title and no
					// contained items; otherwise its contained items are shown.
					if (m_TitrailleDetails.Significatif.GetValueOrDefault() && (m_TitrailleDetails.TitreCourant != null))
					{
						m_TitrailleDetailsZone1.TitreCourant = m_TitrailleDetails.TitreCourant;
					}
					else
					{
						// Only items of the collection's family are kept, and at most three of them
						// are rendered recursively. A null ElementContenuList leaves the zone 1 list
						// null, as the zone 7.4 path also checks for null first.
						if (m_TitrailleDetails.ElementContenuList != null)
						{
							m_TitrailleDetailsZone1.ElementContenuList = ElementsContenuOfFamille()
								.Select(ec => GenerateTitrailleDetailsZone1(ec))
								.Take(3)
								.ToList();
						}
					}
					break;

				case CategorieEnregistrement.Inconnu:
				case CategorieEnregistrement.Supprimé:
					break;

				default:
					throw new NotSupportedException();
			}

			return m_TitrailleDetailsZone1;
		}

		private TitrailleDetailsZone7_4 FilterForZone7_4(TitrailleDetails titrailleDetails)
		{
			// The zone 1 pass runs first so that m_IsOct and the zone 1 lists exist; zone 7.4 then
			// holds what zone 1 left out.
			FilterForZone1(titrailleDetails);

			TitrailleDetailsZone7_4 titrailleDetailsZone7_4 = new TitrailleDetailsZone7_4();
			// filter marks the cases whose contained items are split with zone 1 further down:
			// works without contained titles, and products.
			bool filter = false;
			switch (m_TitrailleDetails.Categorie)
			{
				case CategorieEnregistrement.Oeuvre:
					if (m_IsOct)
					{
						// Priority contained titles come first, then the others, each group
						// keeping source order.
						var tcList = titrailleDetails.TitreContenuList.Where(tc => tc.Prioritaire)
							.Concat(titrailleDetails.TitreContenuList.Where(tc => !tc.Prioritaire));

						// When zone 1 showed no contained titles, all of them go here and IsRéunit
						// is set.
						if (m_TitrailleDetailsZone1.TitreContenuList == null)
						{
							titrailleDetailsZone7_4.IsRéunit = true;
							titrailleDetailsZone7_4.TitreContenuList = tcList.ToList();
						}
						else
						{
							List<TitrailleDetails.TitreContenu> restTcList = new List<TitrailleDetails.TitreContenu>();
							IList<string> mentionListFirstGroupe = null;
							// Tracks the last non-null mention list seen so far; the first title
							// missing from zone 1 fixes MentionListFirstGroupe to it. Example: P1
							// (mentions M1) and P2 in zone 1, then N1 (M2) and N2 give [N1, N2]
							// with M2.
							foreach (var tc in tcList)
							{
								if (tc.MentionList != null)
									mentionListFirstGroupe = tc.MentionList;
								if (!m_TitrailleDetailsZone1.TitreContenuList.Contains(tc))
								{
									if (titrailleDetailsZone7_4.MentionListFirstGroupe == null)
									{
										titrailleDetailsZone7_4.MentionListFirstGroupe = mentionListFirstGroupe;
									}
									restTcList.Add(tc);
								}
							}
							titrailleDetailsZone7_4.TitreContenuList = restTcList.Count == 0 ? null : restTcList;
						}
					}
					else
					{
						filter = true;
					}
					break;

				case CategorieEnregistrement.Produit:
					filter = true;
					break;

				case CategorieEnregistrement.Inconnu:
				case CategorieEnregistrement.Revue:
				case CategorieEnregistrement.Supprimé:
					break;

				default:
					throw new NotSupportedException();
			}

			// Zone 1 took the first three matching items, so the rest come here; if zone 1 had
			// none, all come here with IsRéunit. Example: five matching items give items 4 and 5;
			// three give an empty list, stored as null.
			if (filter && (m_TitrailleDetails.ElementContenuList != null))
			{
				var elements = ElementsContenuOfFamille();

				if (m_TitrailleDetailsZone1.ElementContenuList == null)
					titrailleDetailsZone7_4.IsRéunit = true;
				else
					elements = elements.Skip(3);

				titrailleDetailsZone7_4.ElementContenuList = elements.ToList();

				if (titrailleDetailsZone7_4.ElementContenuList.Count == 0)
					titrailleDetailsZone7_4.ElementContenuList = null;
			}

			return titrailleDetailsZone7_4;
		}


		/// <summary>
		/// The contained items of the collection's family, in order; zone 1 shows the first three
		/// and zone 7.4 those zone 1 leaves out. A collection with no family defaults to family 1,
		/// and a contained item with no family counts as 2 if it is a serial, else 1.
		/// </summary>
		private IEnumerable<TitrailleDetails> ElementsContenuOfFamille()
		{
			byte idPlusSignificativeFamille = m_TitrailleDetails.IdFamille.GetValueOrDefault(1);
			return m_TitrailleDetails.ElementContenuList
				.Where(ec => (ec.IdFamille ?? (ec.Categorie == CategorieEnregistrement.Revue ? (byte)2 : (byte)1)) == idPlusSignificativeFamille);
		}

		private void FilterTitreEnsembleList()
		{
			// A null or empty source list leaves the zone 1 ensemble list null.
			if ((m_TitrailleDetails.TitreEnsembleList == null) || (m_TitrailleDetails.TitreEnsembleList.Count == 0))
			{
				return;
			}

			// Only dependent ensemble titles are kept; when none remain the list is set to null,
			// which FilterTitreCourant reads as having no ensemble titles.
			var queryTitreEnsembleList = m_TitrailleDetails.TitreEnsembleList.Where(titreEnsemble => titreEnsemble.TitreDependant);
			m_TitrailleDetailsZone1.TitreEnsembleList = queryTitreEnsembleList.ToList();

			if (m_TitrailleDetailsZone1.TitreEnsembleList.Count == 0)
			{
				m_TitrailleDetailsZone1.TitreEnsembleList = null;
			}
		}

		private void FilterTitreCourant()
		{
			bool titreCourant = m_TitrailleDetails.TitreCourant != null;
			bool prioritaire = (m_TitrailleDetails.TitreContenuList != null) && m_TitrailleDetails.TitreContenuList.Any(tc => tc.Prioritaire);
			bool opp = m_TitrailleDetailsZone1.TitreEnsembleList != null;

			m_UseOppDependantAsTitre = opp && !prioritaire;
			m_IsOct = m_TitrailleDetails.TitreContenuList != null;

			// The title and mentions are copied when there is a current title, when ensemble
			// titles stand in, or when there are no contained titles. In that last case with
			// neither of the others, an empty TitreDetails is used so zone 1 still has a title.
			if (titreCourant || m_UseOppDependantAsTitre || !m_IsOct)
			{
				m_TitrailleDetailsZone1.TitreCourant = !titreCourant && !m_UseOppDependantAsTitre && !m_IsOct
					? new TitreDetails()
					: m_TitrailleDetails.TitreCourant;

				m_TitrailleDetailsZone1.MentionList = m_TitrailleDetails.MentionList;
			}
		}

		private void FilterTitreContenuList()
		{
			if (!m_IsOct)
			{
				return;
			}

			// Up to three priority titles always show, even next to a current title.
			if (m_TitrailleDetails.TitreContenuList.Any(tc => tc.Prioritaire))
			{
				m_TitrailleDetailsZone1.TitreContenuList = m_TitrailleDetails.TitreContenuList.Where(tc => tc.Prioritaire).Take(3).ToList();
				return;
			}

			// A TitreCourant set by FilterTitreCourant suppresses the non-priority contained
			// titles; this is why that step must run before this one.
			if (m_TitrailleDetailsZone1.TitreCourant != null)
			{
				return;
			}

			if (m_UseOppDependantAsTitre)
			{
				return;
			}

			m_TitrailleDetailsZone1.TitreContenuList = m_TitrailleDetails.TitreContenuList.Take(3).ToList();
		}
	}

	/// <summary>
	/// Zone 1 result. TitrailleFactory never sets IdFamille, and ElementContenuList holds nested
	/// zone 1 results built recursively.
	/// </summary>
	public class TitrailleDetailsZone1
	{
		public CategorieEnregistrement Categorie { get; set; }
		
		public byte? IdFamille { get; set; }
		
		public IList<TitrailleDetails.TitreEnsemble> TitreEnsembleList { get; set; }
		
		public IList<TitrailleDetails.Serie> SerieList { get; set; }
		
		public TitreDetails TitreCourant { get; set; }
		
		public TitreRevueDetails TitreRevueDetails { get; set; }
		
		public IList<string> MentionList { get; set; }

		public IList<TitrailleDetails.TitreContenu> TitreContenuList { get; set; }

		public IList<TitrailleDetailsZone1> ElementContenuList { get; set; }

		public bool UseTitreEnsembleAsTitre { get; set; }
	}
}
