/*
 * Builds read models for the lot service: a synthesis of paniers whose QuandValidationSCAN is
 * null, descriptions of enregistrements and marques enriched with each marque's
 * IdUtilisateurSuiviPar, and a Dilicom description looked up by EAN. Lookups against
 * Societe_Marque are batched in chunks of 256 ids, and paniers are passed to GetPanierSearchData
 * in chunks of 1024. Single-id methods call the list versions and index the result by the
 * requested id, so a missing id throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

// ReSharper disable StaticFieldInGenericType

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class LotDataService : LotTableData
	{
		#region Internal classes

		/// <summary>
		/// Per-panier result of GetPanierSearchData, holding its list data and two sets of lot ids;
		/// only listData is read in this file.
		/// </summary>
		internal class PanierSearchData
		{
			public PanierListData listData;
			public HashSet<int> idsLot;
			public HashSet<int> idsLotScanne;
		}
		internal class LotSearchData
		{
			public LotListData listData;
		}

		#endregion

		#region Field and constructors

		internal LotDataService(MarqueDataService marqueDataService, EnregistrementDataService enregistrementDataService)
		{
			m_MarqueDataService = marqueDataService;
			m_EnregistrementDataService = enregistrementDataService;
		}
		#endregion

		#region public methods

		public ScanSyntheseData GetScanSynthese(RefonteDataContext rdc)
		{

			// Keeps only paniers with a null QuandValidationSCAN, ordered by descending Id.
			var paniers = rdc.Lot_Panier.Where(pa => pa.QuandValidationSCAN == null).OrderByDescending(pa => pa.Id);
			var countPaniers = paniers.Count();

			// Materialised once so that the chunking and the final projection both work on the
			// same ordered list.
			var paniersList = paniers.ToList();


			var mapPanierSearchData = new Dictionary<int, PanierSearchData>();
			// For example, 2500 paniers give chunks of 1024, 1024 and 452. Add throws if two
			// chunks return the same panier id.
			foreach (var chunk in paniersList.AsChunks(1024))
			{
				foreach (var pair in GetPanierSearchData(chunk.ToList(), rdc, true))
					mapPanierSearchData.Add(pair.Key, pair.Value);
			}

			// The output keeps the descending-Id order of paniersList, not the dictionary's order,
			// and throws if a panier got no entry.
			return new ScanSyntheseData
			{
				Paniers = paniersList.Select(pa => mapPanierSearchData[pa.Id].listData).ToList()
			};
		}

		public DescriptionEnregistrementData GetDescriptionEnregistrementData(int idEnregistrement, RefonteDataContext rdc, int? idlot = null)
		{
			return GetDescriptionEnregistrementListData(new[] { idEnregistrement }, rdc, idlot)[idEnregistrement];
		}

		public IDictionary<int, DescriptionEnregistrementData> GetDescriptionEnregistrementListData(IEnumerable<int> idsEnregistrement, RefonteDataContext rdc, int? idlot = null)
		{
			// The false flag and idlot are passed through unchanged to the enregistrement service.
			var enregistrementListData = m_EnregistrementDataService.GetEnregistrementListData(idsEnregistrement, rdc, false, idlot);

			// Retrieves a dictionary <idMarque, idUtilisateurSuiviPar>
			var idsMarque = enregistrementListData.Values
				.Where(e => e.MarqueIds != null && e.MarqueIds.Count > 0)
				.Select(e => e.MarqueIds[0].EntiteReference.Id)
				.Distinct()
				.ToList();
			// Chunks of 256 limit the size of each Contains list sent to the database.
			var dicIdMarqueTolIdSuiviPar = new Dictionary<int, int?>(idsMarque.Count);
			foreach (var idsMarqueChunked in idsMarque.AsChunks(256))
			{
				var query = from m in rdc.Societe_Marque
							where idsMarqueChunked.Contains(m.Id)
							select new { m.Id, m.IdUtilisateurSuiviPar };
				foreach (var marqueData in query)
					dicIdMarqueTolIdSuiviPar.Add(marqueData.Id, marqueData.IdUtilisateurSuiviPar);
			}

			var result = new Dictionary<int, DescriptionEnregistrementData>(enregistrementListData.Count);
			foreach (var pair in enregistrementListData)
			{
				var data = new DescriptionEnregistrementData
				{
					Enregistrement = pair.Value
				};

				// Only the first MarqueIds entry counts, and the lookup throws if that marque had
				// no Societe_Marque row.
				if (pair.Value.MarqueIds != null && pair.Value.MarqueIds.Count > 0)
					data.IdUtilisateurSuiviPar =
						dicIdMarqueTolIdSuiviPar[pair.Value.MarqueIds[0].EntiteReference.Id];

				result.Add(pair.Key, data);
			}
			return result;
		}
		public DescriptionMarqueData GetDescriptionMarqueData(int idMarque, RefonteDataContext rdc)
		{
			return GetDescriptionMarqueListData(new[] { idMarque }, rdc)[idMarque];
		}

		public DescriptionDilicomData GetDescriptionDilicomData(string EAN, RefonteDataContext rdc)
		{
			return GetDescriptionDilicomListData(EAN, rdc);
		}

		public DescriptionDilicomData GetDescriptionDilicomListData(string EAN, RefonteDataContext rdc)
		{
			// Takes the movement with the highest Id for this EAN, skipping movements marked "S".
			var mouvementArticle = rdc.ImportsDILICOM_MouvementArticle.Where(m => m.Mouvement != "S")
																		.OrderByDescending(a => a.Id)
																		.FirstOrDefault(a => a.EAN13 == EAN);
			if (mouvementArticle != null)
			{
				var article = mouvementArticle.ImportsDILICOM_Article;
				// Prix stays null when the movement has no tarif row.
				var tarif = mouvementArticle.ImportsDILICOM_Tarif.FirstOrDefault();

				return new DescriptionDilicomData
				{
					DateParution = article.DateParution.ToDisplayDate(),
					Prix = tarif != null ? tarif.PrixTTC.ToString() : null,
				};
			}
			// Returns null when no matching movement exists.
			return null;
		}

		public IDictionary<int, DescriptionMarqueData> GetDescriptionMarqueListData(IEnumerable<int> idsMarque, RefonteDataContext rdc)
		{
			// The result is built from marqueRef, so ids without an entry there are absent from
			// the returned dictionary.
			var marqueRef = MarqueDataService.GetFormeLongueReferenceActive(idsMarque, rdc);

			// Récupère le dictionnaire exhaustif des soie.IdUtilisateurSuiviPar des marques trouvées
			var dicIdMarqueTolIdSuiviPar = new Dictionary<int, int?>(idsMarque.Count());
			// Same 256-id batching as for enregistrements. idsMarque is enumerated several times,
			// so a lazy sequence is re-evaluated on each pass.
			foreach (var idsMarqueChunked in idsMarque.AsChunks(256))
			{
				var query = from m in rdc.Societe_Marque
							where idsMarqueChunked.Contains(m.Id)
							select new { m.Id, m.IdUtilisateurSuiviPar };
				foreach (var data in query)
					dicIdMarqueTolIdSuiviPar.Add(data.Id, data.IdUtilisateurSuiviPar);
			}

			var result = new Dictionary<int, DescriptionMarqueData>(idsMarque.Count());
			foreach (var pair in marqueRef)
			{
				var data = new DescriptionMarqueData
				{
					Marque = new IdLibelle<int>(pair.Key, pair.Value),
					IdUtilisateurSuiviPar = dicIdMarqueTolIdSuiviPar[pair.Key]
				};
				result.Add(pair.Key, data);
			}
			return result;
		}

		#endregion

		#region Local classes

		/// <summary>
		/// Singleton adapter that lets RaisonInaccessibilité values be sorted through
		/// IComparer&lt;IComparable&gt;. Any argument that is not a RaisonInaccessibilité makes the
		/// cast throw InvalidCastException.
		/// </summary>
		private class LocalRaisonInaccessibilitéComparer : IComparer<IComparable>
		{
			public static readonly LocalRaisonInaccessibilitéComparer Instance =
			new LocalRaisonInaccessibilitéComparer();

			private LocalRaisonInaccessibilitéComparer()
			{
				// empty
			}

			public int Compare(IComparable x, IComparable y)
			{
				return RaisonInaccessibilitéComparer.Instance.Compare(
					(RaisonInaccessibilité)x,
					(RaisonInaccessibilité)y);
			}
		}

		#endregion
	}
}
