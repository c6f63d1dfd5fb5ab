using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.InformationsCommerciales;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Shared;


namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	/// <summary>
	/// Service de manipulation des enregistrements produits
	/// </summary>
	public partial class EnregistrementDataService : EnregistrementTableData
	{
		/// <summary>
		/// Charge les données liées aux EANs
		/// </summary>
		/// <param name="enregistrement">L'enregistrement LINQ</param>
		/// <param name="rdc">La <see cref="RefonteDataContext"/></param>
		/// <returns>La liste des données LOCALES des infos commerciales</returns>
		public IList<LocalEanData> GetEanData(Enregistrement_Fiche enregistrement, RefonteDataContext rdc)
		{
			// The EAN order by Rang set here is the order of the returned list; eanDataDict is
			// keyed by Id only and does not keep it.
			List<Enregistrement_EAN> enregistrementEANList = enregistrement.Enregistrement_EAN.OrderBy(ean => ean.Rang).ToList();
			// ToDictionary throws if two EAN rows share an Id. An enregistrement with no EAN
			// yields empty key lists, so the later queries match nothing and an empty list is
			// returned.
			Dictionary<int, LocalEanData> eanDataDict = enregistrementEANList.ToDictionary(ean => ean.Id, ean => new LocalEanData(ean.EAN, ean.Type) {Id = ean.Id, MarcheData = new List<LocalMarcheData>()});
			List<int> idsEan = eanDataDict.Keys.ToList();

			// Markets arrive grouped by EAN and sorted by locality rank, so each EAN's MarcheData
			// list follows Global_Localite.Rang. Every IdEAN comes from idsEan, so the lookup in
			// the loop below always finds its EAN.
			List<Enregistrement_Marche> marcheList = rdc.Enregistrement_Marche.Where(marche => idsEan.Contains(marche.IdEAN)).OrderBy(marche => marche.IdEAN).ThenBy(marche => marche.Global_Localite.Rang).ToList();
			Dictionary<int, LocalMarcheData> marcheDataDict = marcheList.ToDictionary(marche => marche.Id, marche => new LocalMarcheData()
			{
				Id = marche.Id,
				IdPays = marche.IdPays,
				IdDevise = marche.IdDevise,
				DateParution = marche.DateParution,
				AnneeEdition = marche.AnneeEdition,
				DistributionData = new List<LocalDistributionData>()
			});
			foreach (Enregistrement_Marche marche in marcheList)
			{
				LocalMarcheData marcheData = marcheDataDict[marche.Id];
				eanDataDict[marche.IdEAN].MarcheData.Add(marcheData);
			}
			List<int> idsMarche = marcheDataDict.Keys.ToList();

			// Distributions are filtered on the market ids just loaded and sorted by availability
			// rank, which sets the order of each DistributionData list.
			List<Enregistrement_Distribution> distributionList = rdc.Enregistrement_Distribution.Where(distribution => idsMarche.Contains(distribution.IdMarche)).OrderBy(distribution => distribution.IdMarche).ThenBy(distribution => distribution.Enregistrement_Disponibilite.Rang).ToList();
			Dictionary<int, LocalDistributionData> distributionDataDict = distributionList.ToDictionary(distribution => distribution.Id, distribution => new LocalDistributionData()
			{
				Id = distribution.Id,
				IdDisponibilite = distribution.IdDisponibilite,
				CodeDistributeur = distribution.CodeDistributeur,
				PrixData = new List<LocalPrixData>()
			});
			// The entity type (legal actor or sales department) depends only on whether the
			// department's Visible flag is 0. Distinct relies on EntiteReference equality; if two
			// distributions share a distributor but differ in that flag, the next ToDictionary throws
			// on the duplicate Id.
			List<EntiteReference> listEntitesReference = distributionList.Where(distribution => distribution.IdDistributeur.HasValue).Select(distribution => new EntiteReference(distribution.Societe_DepartementCommercial.Visible == 0 ? Constants.Global.TypeEntite.IdActeurJuridique : Constants.Global.TypeEntite.IdDepartementCommercial, distribution.IdDistributeur.Value)).Distinct().ToList();
			Dictionary<int, EntiteReference> dictEER = listEntitesReference.ToDictionary(item => item.Id);
			Dictionary<int, string[]> dictDistributeur = ActeurJuridiqueDataService.GetDCLibelleReferenceActive(listEntitesReference.Select(i => i.Id).ToList(), rdc);
			foreach (Enregistrement_Distribution distribution in distributionList)
			{
				LocalDistributionData distributionData = distributionDataDict[distribution.Id];
				if (distribution.IdDistributeur.HasValue)
				{
					var idDistributeur = distribution.IdDistributeur.Value;
					// dictDistributeur must hold an entry for every distinct distributor id with
					// at least one label. A missing id throws KeyNotFoundException, and an empty
					// array throws IndexOutOfRangeException.
					distributionData.Distributeur = new EntiteReferenceLibelle(dictEER[idDistributeur],dictDistributeur[idDistributeur][0]);
				}
				marcheDataDict[distribution.IdMarche].DistributionData.Add(distributionData);
			}
			List<int> idsDistribution = distributionDataDict.Keys.ToList();


			IOrderedQueryable<Enregistrement_Prix> prixList = rdc.Enregistrement_Prix.Where(prix => idsDistribution.Contains(prix.IdDistribution)).OrderBy(prix => prix.IdDistribution).ThenBy(prix => prix.Enregistrement_TypePrix.Rang);
			// The currency is projected here with each price so that the marche navigation is
			// resolved in the same database query instead of once per price.
			var prixDeviseList = prixList.Select(prix => new { Prix = prix, IdDevise = prix.Enregistrement_Distribution.Enregistrement_Marche.IdDevise }).ToList();
			Dictionary<int, LocalPrixData> prixDataDict = prixDeviseList.ToDictionary(prix => prix.Prix.Id, prix =>
			{
				return new LocalPrixData
				{
					Id = prix.Prix.Id,
					IdTypePrix = prix.Prix.IdTypePrix,
					DateDebut = prix.Prix.DateDebut,
					DateFin = prix.Prix.DateFin,
					PrixHtTva = new List<LocalPrixHtTva>()
				};
			});
			// prixDeviseList is ordered by distribution, then price type rank, so each distribution's
			// PrixData list keeps that rank order.
			foreach (var grouping in prixDeviseList)
			{
				Enregistrement_Prix prix = grouping.Prix;
				LocalPrixData prixData = prixDataDict[grouping.Prix.Id];
				prixData.PrixTtc = grouping.Prix.PrixTTC;

				// Tax tiers are read in order 1, 2, 3 and stop at the first tier whose HT or TVA
				// is null. With tier 1 and tier 3 filled but tier 2 empty, only tier 1 is kept.
				LocalPrixHtTva displayHtTva = ToDisplayHtTva(prix.PrixHT1, prix.TVA1);
				if (displayHtTva != null)
				{
					prixData.PrixHtTva.Add(displayHtTva);
					displayHtTva = ToDisplayHtTva(prix.PrixHT2, prix.TVA2);
					if (displayHtTva != null)
					{
						prixData.PrixHtTva.Add(displayHtTva);
						displayHtTva = ToDisplayHtTva(prix.PrixHT3, prix.TVA3);
						if (displayHtTva != null)
						{
							prixData.PrixHtTva.Add(displayHtTva);
						}
					}
				}
				// Every IdDistribution here comes from idsDistribution, so this lookup cannot
				// miss.
				distributionDataDict[prix.IdDistribution].PrixData.Add(prixData);
			}

			return enregistrementEANList.Select(ean => eanDataDict[ean.Id]).ToList();
		}

		/// <summary>
		/// Returns null unless both the HT amount and the rate are present; the caller uses null to
		/// stop adding tiers.
		/// </summary>
		private static LocalPrixHtTva ToDisplayHtTva(decimal? ht, decimal? tva)
		{
			if (!ht.HasValue || !tva.HasValue)
			{
				return null;
			}
			return new LocalPrixHtTva
				{
					Ht = ht.Value,
					Tva = tva.Value
				};
		}

		/// <summary>
		/// Retourne la liste des id enregistrements filtrée par ean
		/// </summary>
		/// <param name="refonteDataContext"></param>
		/// <param name="ean">La valeur de l'ean</param>
		/// <returns>La liste des id enregistrements</returns>
		public static List<int> GetIdEnregistrementsFromEAN(RefonteDataContext refonteDataContext, string ean)
		{
			return m_Query_GetIdEnregistrementsFromEAN(refonteDataContext, ean).ToList();
		}

		/// <summary>
		/// Retourne la liste des id enregistrements filtrée par idEan
		/// </summary>
		/// <param name="refonteDataContext"></param>
		/// <param name="idEAN">La valeur de l'idEan</param>
		/// <returns>La liste des id enregistrements</returns>
		public static List<int> GetIdEnregistrementsFromIdEAN(RefonteDataContext refonteDataContext, int idEAN)
		{
			return m_Query_GetIdEnregistrementsFromIdEAN(refonteDataContext, idEAN).ToList();
		}

		/// <summary>
		/// Retourne la liste des id enregistrements filtrée par ean et distributeur
		/// </summary>
		/// <param name="refonteDataContext"></param>
		/// <param name="ean"></param>
		/// <param name="gencodDistributeur"></param>
		/// <param name="idPays"></param>
		/// <returns>La liste des id enregistrements</returns>
		public static List<int> GetIdEnregistrementsFromEANAndDistributeur(RefonteDataContext refonteDataContext, string ean, string gencodDistributeur, int idPays)
		{
			return m_Query_GetIdEnregistrementsFromIdEANAndDistributeur(refonteDataContext, ean, gencodDistributeur, idPays).ToList();
		}

		/// <summary>
		/// Récupère l'id disponibilité filtré par idEAN et idDistributeur
		/// </summary>
		/// <param name="refonteDataContext"></param>
		/// <param name="idEAN"></param>
		/// <param name="idDistributeur"></param>
		/// <returns>IdDisponibilite</returns>
		public static byte? GetDisponibilite(RefonteDataContext refonteDataContext, int idEAN, int idDistributeur)
		{
			return m_Query_GetIdDisponibilite(refonteDataContext, idEAN, idDistributeur);
		}

		/// <summary>
		/// Retourne le type en fonction de la valeur EAN sur l'enregistrement
		/// </summary>
		/// <param name="refonteDataContext">Le DataContext</param>
		/// <param name="idEnregistrement">L'identifiant de l'enregistrement qu'on est en train de saisir ou de modifier</param>
		/// <param name="ean"></param>
		/// <returns></returns>
		public static string GetEanType(RefonteDataContext refonteDataContext, int idEnregistrement, string ean)
		{
			// Test si l'EAN est déjà présent ailleurs
			if (refonteDataContext.Enregistrement_EAN.Where(e => e.IdEnregistrement != idEnregistrement && e.EAN == ean && (e.Type == "n" || e.Type == "u")).Select(e => (int?)e.IdEnregistrement).FirstOrDefault().HasValue)
			{
				return "u";
			}

			// Test si l'EAN est valide
			if (IsbnEanUtils.IsValidEan(ean, false))
			{
				return "n";
			}
			return "e";
		}

		/// <summary>
		/// Retourne le type en fonction de la valeur ISBN10 sur l'enregistrement
		/// </summary>
		/// <param name="refonteDataContext">Le DataContext</param>
		/// <param name="idEnregistrement">L'identifiant de l'enregistrement qu'on est en train de saisir ou de modifier</param>
		/// <param name="isbn10"></param>
		/// <returns></returns>
		public static string GetIsbn10Type(RefonteDataContext refonteDataContext, int idEnregistrement, string isbn10)
		{
			// Test si l'ISBN10 est déjà présent ailleurs
			if (refonteDataContext.Enregistrement_ISBN.Where(e => e.IdEnregistrement != idEnregistrement && e.ISBN == isbn10 && (e.Type == "n" || e.Type == "u")).Select(e => (int?)e.IdEnregistrement).FirstOrDefault().HasValue)
			{
				return "u";
			}

			// Test si l'ISBN10 est valide
			if (IsbnEanUtils.IsValidIsbn10(isbn10, true, false))
			{
				return "n";
			}
			return "e";
		}

		/// <summary>
		/// Retourne le type en fonction de la valeur ISBN13 sur l'enregistrement
		/// </summary>
		/// <param name="refonteDataContext">Le DataContext</param>
		/// <param name="idEnregistrement">L'identifiant de l'enregistrement qu'on est en train de saisir ou de modifier</param>
		/// <param name="isbn13"></param>
		/// <returns></returns>
		public static string GetIsbn13Type(RefonteDataContext refonteDataContext, int idEnregistrement, string isbn13)
		{
			// Test si l'ISBN13 est déjà présent ailleurs
			if (refonteDataContext.Enregistrement_ISBN13.Where(e => e.IdEnregistrement != idEnregistrement && e.ISBN == isbn13 && (e.Type == "n" || e.Type == "u")).Select(e => (int?)e.IdEnregistrement).FirstOrDefault().HasValue)
			{
				return "u";
			}

			// Test si l'ISBN13 est valide
			if (IsbnEanUtils.IsValidIsbn13(isbn13, true, false))
			{
				return "n";
			}
			return "e";
		}

		/// <summary>
		/// Retourne l'affichage ISBD d'une liste d'enregistrement
		/// </summary>
		/// <param name="refonteDataContext">Le datacontext courant</param>
		/// <param name="result">Le résultat de recherche de la popup</param>
		/// <param name="getResume"></param>
		/// <returns>La liste des affichage ISBD</returns>
		public IList<EnregistrementISBDData> GetEnregistrementsISBD(RefonteDataContext refonteDataContext, Result<EntiteItem> result, bool getResume)
		{
			// Only the ids of the current result page are passed on; the sequence is lazy and is
			// enumerated by GetISBDData.
			IEnumerable<int> idEnregistrementSet = result.Results.Select(item => item.Id);
			return this.GetEnregistrementsISBD(refonteDataContext, idEnregistrementSet, getResume);
		}

		/// <summary>
		/// Retourne l'affichage ISBD d'une liste d'enregistrement
		/// </summary>
		/// <param name="refonteDataContext">Le datacontext courant</param>
		/// <param name="idEnregistrementSet">Les identifiants des enregistrements à charger</param>
		/// <param name="getResume"></param>
		/// <param name="forLH"></param>
		/// <returns>La liste des affichage ISBD</returns>
		public IList<EnregistrementISBDData> GetEnregistrementsISBD(RefonteDataContext refonteDataContext, IEnumerable<int> idEnregistrementSet, bool getResume, bool forLH = false)
		{
			// ISBD data is loaded with the third argument fixed to false; only forLH is passed
			// through from the caller.
			IList<EnregistrementISBDData> enregistrementISBDSet = GetISBDData(idEnregistrementSet, refonteDataContext, false, forLH);

			// si on ne demande pas le résumé
			if (!getResume)
			{
				// ces infos-là ne servent pas dans le cadre de la popup de recherche de produits/entrep$
				foreach (EnregistrementISBDData enregistrementISBD in enregistrementISBDSet)
				{
					enregistrementISBD.Resume = null;
				}
			}
			return enregistrementISBDSet;
		}
	}
}
