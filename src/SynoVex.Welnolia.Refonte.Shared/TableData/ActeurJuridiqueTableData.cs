/*
 * Holds reference tables about legal actors (edition activities, main activities, legal
 * categories, legal forms and author contract types) and answers label lookups and filtered lists
 * over them. A derived class fills the source lists in the protected fields and then calls
 * InitialiseDerivedTables. That call builds the id/label lists, the id-to-label dictionaries and
 * the set of main-activity ids in the commercialisation family. Lookups read those dictionaries,
 * while the filter methods chain deferred Where clauses over the source lists, so most members
 * need the fields to be populated first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Societe = SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
	/// <summary>
	/// Abstract because it never fills its own fields; subclasses supply the data and must call
	/// InitialiseDerivedTables once the source lists are set.
	/// </summary>
	public abstract class ActeurJuridiqueTableData
	{
		#region Variables locales
		protected volatile LibelleData<Societe.ActivitéDépartementCommercial> m_ActivitéDépartementCommercial = null;

		/// <summary>
		/// Source list set by the derived class; the list and dictionary below are rebuilt from it
		/// by InitialiseDerivedTables.
		/// </summary>
		protected volatile IList<ActiviteEditionData> m_ActiviteEditionDataList = null;
		protected volatile IList<IdLibelle<short>> m_ActiviteEditionList = null;
		protected volatile IDictionary<short, string> m_ActiviteEditionDictionary = null;

		protected volatile IList<ActivitePrincipaleData> m_ActivitePrincipaleDataList = null;
		protected volatile IList<IdLibelle<short>> m_ActivitePrincipaleList = null;
		protected volatile IDictionary<short, string> m_ActivitePrincipaleDictionary = null;

		/// <summary>
		/// Ids of the main activity Commercialisation and of its direct children only;
		/// grandchildren are not included.
		/// </summary>
		protected volatile HashSet<short> m_IdsActivitePrincipaleCommercialisation = null;

		/// <summary>
		/// Unlike the other groups, this list and the contract type list are set directly by the
		/// derived class, and only their dictionaries are derived.
		/// </summary>
		protected volatile IList<IdLibelle<byte>> m_CategorieJuridiqueList = null;
		protected volatile IDictionary<byte, string> m_CategorieJuridiqueDictionary = null;

		protected volatile IList<FormeJuridiqueData> m_FormeJuridiqueDataList = null;
		protected volatile IList<IdLibelle<short>> m_FormeJuridiqueList = null;
		protected volatile IDictionary<short, string> m_FormeJuridiqueDictionary = null;

		protected volatile IList<IdLibelle<short>> m_TypeContratAuteurList = null;
		protected volatile IDictionary<short, string> m_TypeContratAuteurDictionary = null;
		#endregion

		#region Accès aux données
		public string GetActiviteEdition(short id) { return m_ActiviteEditionDictionary.ItemOrDefault(id); }
		/// <summary>
		/// The If variant passes the Inconnu id to ItemOrDefaultIf, giving that id its own
		/// handling apart from a plain lookup.
		/// </summary>
		public string GetActiviteEditionIf(short id) { return m_ActiviteEditionDictionary.ItemOrDefaultIf(id, Societe.ActiviteEdition.Inconnu.GetId()); }
		/// <summary>
		/// Returns a deferred sequence. The legal category filter is applied first, so the
		/// main-activity narrowing below can leave an empty result when the only matching entry is
		/// excluded for that category.
		/// </summary>
		public IEnumerable<ActiviteEditionData> GetFilteredActiviteEditionDataList(byte idCategorieJuridique, short idActivitePrincipale)
		{
			IEnumerable<ActiviteEditionData> filteredActiviteEditionDataList = m_ActiviteEditionDataList;

			// The natural persons category keeps activities flagged for natural persons; every other category,
			// including unknown ids, keeps the non-natural-person ones.
			if (idCategorieJuridique == Societe.CategorieJuridique.IdPersonnesPhysiques)
			{
				filteredActiviteEditionDataList = filteredActiviteEditionDataList.Where(apd => apd.IsActivitePersonnePhysique);
			}
			else
			{
				filteredActiviteEditionDataList = filteredActiviteEditionDataList.Where(apd => apd.IsActiviteNonPersonnePhysique);
			}

			// Main activity Edition keeps only the Edition entry, and Distribution keeps only the
			// Distribution entry. Commercialisation or any of its direct children keeps
			// Commercialisation and its direct children. Any other id adds no narrowing.
			if (idActivitePrincipale == Societe.ActivitePrincipale.Edition.GetId())
			{
				filteredActiviteEditionDataList = filteredActiviteEditionDataList.Where(aed => aed.Id == Societe.ActiviteEdition.Edition.GetId());
			}
			else if (idActivitePrincipale == Societe.ActivitePrincipale.Distribution.GetId())
			{
				filteredActiviteEditionDataList = filteredActiviteEditionDataList.Where(aed => aed.Id == Societe.ActiviteEdition.Distribution.GetId());
			}
			else if(m_IdsActivitePrincipaleCommercialisation.Contains(idActivitePrincipale))
			{
				filteredActiviteEditionDataList = filteredActiviteEditionDataList.Where(p=>p.Id == Societe.ActiviteEdition.Commercialisation.GetId() || p.IdParent == Societe.ActiviteEdition.Commercialisation.GetId());
			}

			return filteredActiviteEditionDataList;
		}

		/// <summary>
		/// True for Commercialisation itself or for an entry whose direct parent is
		/// Commercialisation; an id missing from the list gives false.
		/// </summary>
		public bool IsActiviteEditionCommerciale(short idActiviteEdition)
		{
			if (idActiviteEdition == Societe.ActiviteEdition.Commercialisation.GetId())
			{
				return true;
			}

			return m_ActiviteEditionDataList.Any(aed => aed.Id == idActiviteEdition && aed.IdParent == Societe.ActiviteEdition.Commercialisation.GetId());
		}


		/// <summary>
		/// Static and data-free: exactly the three listed enum values return true.
		/// </summary>
		public static bool IsActiviteEditionDiffusionOuDistribution(Societe.ActiviteEdition activiteEdition)
		{
			switch (activiteEdition)
			{
				case Societe.ActiviteEdition.Diffusion:
				case Societe.ActiviteEdition.Distribution:
				case Societe.ActiviteEdition.DiffusionDistribution:
					return true;
				default:
					return false;
			}
		}

		public string GetActivitePrincipale(short id) { return m_ActivitePrincipaleDictionary.ItemOrDefault(id); }
		/// <summary>
		/// Same Inconnu handling as GetActiviteEditionIf, for main activities.
		/// </summary>
		public string GetActivitePrincipaleIf(short id) { return m_ActivitePrincipaleDictionary.ItemOrDefaultIf(id, Societe.ActivitePrincipale.Inconnu.GetId()); }
		public IEnumerable<ActivitePrincipaleData> GetFilteredActivitePrincipaleDataList(byte idCategorieJuridique)
		{
			IEnumerable<ActivitePrincipaleData> filteredActivitePrincipaleDataList = m_ActivitePrincipaleDataList;

			// Same natural persons rule as the edition activity filter.
			if (idCategorieJuridique == Societe.CategorieJuridique.IdPersonnesPhysiques)
			{
				filteredActivitePrincipaleDataList = filteredActivitePrincipaleDataList.Where(apd => apd.IsActivitePersonnePhysique);
			}
			else
			{
				filteredActivitePrincipaleDataList = filteredActivitePrincipaleDataList.Where(apd => apd.IsActiviteNonPersonnePhysique);
			}

			return filteredActivitePrincipaleDataList;
		}

		public string GetCategorieJuridique(byte id) { return m_CategorieJuridiqueDictionary.ItemOrDefault(id); }
		public string GetCategorieJuridique(byte? id) { return m_CategorieJuridiqueDictionary.ItemOrDefault(id); }
		/// <summary>
		/// Ids come back in the order of the source list, with no sorting done here.
		/// </summary>
		public byte[] GetCategorieJuridiqueSortedIds() { return m_CategorieJuridiqueList.Select(x => x.Id).ToArray(); }

		public string GetFormeJuridique(short id) { return m_FormeJuridiqueDictionary.ItemOrDefault(id); }
		public string GetFormeJuridique(short? id) { return m_FormeJuridiqueDictionary.ItemOrDefault(id); }
		/// <summary>
		/// With a non-zero country the result is reordered rather than narrowed: forms of that
		/// country come first, then the rest, each group in list order. For forms A (country 1), B
		/// (country 2), C (country 1) and country 1, the result is A, C, B. Zero keeps the list
		/// order.
		/// </summary>
		public IEnumerable<FormeJuridiqueData> GetFilteredFormeJuridiqueDataList(byte idCategorieJuridique, int idLocalitePays)
		{
			IEnumerable<FormeJuridiqueData> filteredFormeJuridiqueDataList = m_FormeJuridiqueDataList.
					Where(fjd => fjd.IdCategorieJuridique == idCategorieJuridique);

			if (idLocalitePays != 0)
			{
				// The concatenated query enumerates the category-filtered source twice, once per
				// group.
				filteredFormeJuridiqueDataList = filteredFormeJuridiqueDataList.Where(fjd => fjd.IdLocalitePays == idLocalitePays)
						.Concat(filteredFormeJuridiqueDataList.Where(fjd => fjd.IdLocalitePays != idLocalitePays));
			}

			return filteredFormeJuridiqueDataList;
		}

		public string GetTypeContratAuteur(short id) { return m_TypeContratAuteurDictionary.ItemOrDefault(id); }
		#endregion

		#region Properties
		public LibelleData<Societe.ActivitéDépartementCommercial> ActivitéDépartementCommercialData => m_ActivitéDépartementCommercial;

		public IList<ActiviteEditionData> ActiviteEditionDataList => m_ActiviteEditionDataList;
		public IList<ActivitePrincipaleData> ActivitePrincipaleDataList => m_ActivitePrincipaleDataList;

		public IList<IdLibelle<byte>> CategorieJuridiqueList => m_CategorieJuridiqueList;

		public IList<FormeJuridiqueData> FormeJuridiqueDataList => m_FormeJuridiqueDataList;

		public IList<IdLibelle<short>> TypeContratAuteurList => m_TypeContratAuteurList;
		#endregion

		#region Private
		/// <summary>
		/// ToDictionary throws on a duplicate id, and Select throws if a source list is still null,
		/// so every source list must be loaded with unique ids beforehand.
		/// </summary>
		protected void InitialiseDerivedTables()
		{
			m_ActiviteEditionList = m_ActiviteEditionDataList.
					Select(aed => IdLibelle.New(aed.Id, aed.Libelle)).
					ToList();
			m_ActiviteEditionDictionary = m_ActiviteEditionList.ToDictionary(x => x.Id, x => x.Libelle);

			m_ActivitePrincipaleList = m_ActivitePrincipaleDataList.Select(apd => IdLibelle.New(apd.Id, apd.Libelle)).ToList();
			m_ActivitePrincipaleDictionary = m_ActivitePrincipaleList.ToDictionary(x => x.Id, x => x.Libelle);
			// The match is on direct parent only, mirroring IsActiviteEditionCommerciale, so
			// deeper descendants of Commercialisation are not in the set.
			var allCommercialisation = m_ActivitePrincipaleDataList
				.Where(p => p.Id == Societe.ActivitePrincipale.Commercialisation.GetId() || p.IdParent == Societe.ActivitePrincipale.Commercialisation.GetId())
				.Select(p => p.Id);
			// Stored as a HashSet so the Contains check in GetFilteredActiviteEditionDataList is a
			// constant-time lookup per call.
			m_IdsActivitePrincipaleCommercialisation = new HashSet<short>(allCommercialisation);

			m_CategorieJuridiqueDictionary = m_CategorieJuridiqueList.ToDictionary(x => x.Id, x => x.Libelle);

			m_FormeJuridiqueList = m_FormeJuridiqueDataList.Select(fjd => IdLibelle.New(fjd.Id, fjd.Libelle)).ToList();
			m_FormeJuridiqueDictionary = m_FormeJuridiqueList.ToDictionary(x => x.Id, x => x.Libelle);

			m_TypeContratAuteurDictionary = m_TypeContratAuteurList.ToDictionary(x => x.Id, x => x.Libelle);
		}
		#endregion
	}
}
