/*
 * Builds commercialisation views of catalogue entities from a RefonteDataContext. Public entry
 * points either switch on an entity type or load one entity row, then hand it to a
 * HierarchyCommercialisationFactory that is created per call with this service. That factory and
 * GetAttachedLiens turn stored link rows into LienCommercialisationPar objects, and
 * FillLienCommercialisation renders each link's localites, sales networks, products and
 * specialities as display strings. GetTypedEntites, Find and GetInitialDistributeur then search a
 * CommercialisationParData's own links before its inherited ones. The EntiteDataService property
 * must be set after construction and before GetCommercialisationData runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

using CommercialisationTD=SynoVex.Welnolia.Refonte.DataContracts.Commercialisation.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class CommercialisationDataService : CommercialisationTableData
	{
		/// <summary>
		/// Used to turn localite ids into display strings when a link is filled.
		/// </summary>
		private readonly GlobalDataService globalDataService;
		/// <summary>
		/// Used to turn product and speciality ids into display strings when a link is filled.
		/// </summary>
		private readonly SocieteDataService societeDataService;
		/// <summary>
		/// Not a constructor argument, so it stays null until the internal setter runs. Volatile
		/// makes a value assigned on one thread visible to reads on another.
		/// </summary>
		private volatile EntiteDataService m_EntiteDataService;

		/// <summary>
		/// Dispatches on the entity type and passes on only the id. An id with no matching row
		/// gives null through the typed overloads. Any type outside the five handled here throws
		/// InvalidOperationException.
		/// </summary>
		public CommercialisationParData GetCommercialisationParData (EntiteReference entiteReference, RefonteDataContext rdc)
		{
			switch (entiteReference.IdTypeEntite)
			{
				case Constants.Global.TypeEntite.IdActeurJuridique:
					return GetCommercialisationParDataForActeurJuridique(entiteReference.Id, rdc);
				case Constants.Global.TypeEntite.IdDepartementEditorial:
					return GetCommercialisationParDataForDepartementEditorial(entiteReference.Id, rdc);
				case Constants.Global.TypeEntite.IdMarque:
					return GetCommercialisationParDataForMarque(entiteReference.Id, rdc);
				case Constants.Global.TypeEntite.IdSerie:
					return GetCommercialisationParDataForSerie(entiteReference.Id, rdc);
				case Constants.Global.TypeEntite.IdEnregistrement:
					return GetCommercialisationParDataForEnregistrement(entiteReference.Id, rdc);
				default:
					throw new InvalidOperationException();
			}
		}

		public CommercialisationParData GetCommercialisationParDataForActeurJuridique (int idActeurJuridique, RefonteDataContext rdc)
		{
			// SingleOrDefault yields null for an unknown id, and the overload it feeds then
			// returns null.
			Societe_ActeurJuridique acteurJuridique = rdc.Societe_ActeurJuridique.SingleOrDefault(x => x.Id == idActeurJuridique);
			return GetCommercialisationParData(acteurJuridique, rdc);
		}

		public CommercialisationParData GetCommercialisationParDataForDepartementEditorial (int idDepartementEditorial, RefonteDataContext rdc)
		{
			Societe_DepartementEditorial departementEditorial = rdc.Societe_DepartementEditorial.SingleOrDefault(x => x.Id == idDepartementEditorial);
			return GetCommercialisationParData(departementEditorial, rdc);
		}

		public CommercialisationParData GetCommercialisationParDataForMarque (int idMarque, RefonteDataContext rdc)
		{
			Societe_Marque marque = rdc.Societe_Marque.SingleOrDefault(x => x.Id == idMarque);
			return GetCommercialisationParData(marque, rdc);
		}

		public CommercialisationParData GetCommercialisationParDataForSerie (int idSerie, RefonteDataContext rdc)
		{
			Serie_Serie serie = rdc.Serie_Serie.SingleOrDefault(x => x.Id == idSerie);
			return GetCommercialisationParData(serie, rdc);
		}

		public CommercialisationParData GetCommercialisationParDataForEnregistrement (int idEnregistrement, RefonteDataContext rdc)
		{
			// Enregistrement rows are matched on IdEnregistrement, not on a row Id like the other
			// lookups.
			Enregistrement_Fiche enregistrement = rdc.Enregistrement_Fiche.SingleOrDefault(x => x.IdEnregistrement == idEnregistrement);
			return GetCommercialisationParData(enregistrement, rdc);
		}

		/// <summary>
		/// Maps each commercialisable id to the entity that owns it. Tables are searched in a fixed
		/// order: ActeurJuridique, Marque, Serie, then Enregistrement. Ids found in one table are
		/// removed from the working list, so later queries only look for what is still unresolved.
		/// An empty input returns an empty dictionary without querying. Any id found in none of the
		/// four tables throws InvalidClientDataException listing the leftovers. Example: for ids
		/// {5, 9}, if 5 is an ActeurJuridique, the Marque query searches only {9}.
		/// </summary>
		public static Dictionary<int, EntiteReference> GetEntiteReferenceDict (IEnumerable<int> idsCommercialisable, RefonteDataContext rdc)
		{
			Dictionary<int, EntiteReference> result = new Dictionary<int, EntiteReference>();
			List<int> idsCommercialisableList = idsCommercialisable.ToList();
			if (idsCommercialisableList.Count == 0)
				return result;
			var sajQuery = rdc.Societe_ActeurJuridique.Where(saj => idsCommercialisableList.Contains(saj.IdCommercialisable.Value)).Select(saj => new {IdCommercialisable = saj.IdCommercialisable.Value, IdActeurJuridique = saj.Id});
			foreach (var r in sajQuery)
			{
				// The list is a local copy made by ToList, so the caller's sequence is never
				// changed.
				idsCommercialisableList.Remove(r.IdCommercialisable);
				// Dictionary.Add throws if the same IdCommercialisable comes back twice.
				result.Add(r.IdCommercialisable, new EntiteReference(Constants.Global.TypeEntite.IdActeurJuridique, r.IdActeurJuridique));
			}
			if (idsCommercialisableList.Count == 0)
				return result;
			var smQuery = rdc.Societe_Marque.Where(sm => idsCommercialisableList.Contains(sm.IdCommercialisable.Value)).Select(sm => new {IdCommercialisable = sm.IdCommercialisable.Value, IdMarque = sm.Id});
			foreach (var r in smQuery)
			{
				idsCommercialisableList.Remove(r.IdCommercialisable);
				result.Add(r.IdCommercialisable, new EntiteReference(Constants.Global.TypeEntite.IdMarque, r.IdMarque));
			}
			if (idsCommercialisableList.Count == 0)
				return result;
			var ssQuery = rdc.Serie_Serie.Where(ss => idsCommercialisableList.Contains(ss.IdCommercialisable.Value)).Select(ss => new {IdCommercialisable = ss.IdCommercialisable.Value, IdSerie = ss.Id});
			foreach (var r in ssQuery)
			{
				idsCommercialisableList.Remove(r.IdCommercialisable);
				result.Add(r.IdCommercialisable, new EntiteReference(Constants.Global.TypeEntite.IdSerie, r.IdSerie));
			}
			if (idsCommercialisableList.Count == 0)
				return result;
			var efQuery = rdc.Enregistrement_Fiche.Where(ef => idsCommercialisableList.Contains(ef.IdCommercialisable.Value)).Select(ef => new {IdCommercialisable = ef.IdCommercialisable.Value, ef.IdEnregistrement});
			foreach (var r in efQuery)
			{
				idsCommercialisableList.Remove(r.IdCommercialisable);
				result.Add(r.IdCommercialisable, new EntiteReference(Constants.Global.TypeEntite.IdEnregistrement, r.IdEnregistrement));
			}
			if (idsCommercialisableList.Count == 0)
				return result;
			throw new InvalidClientDataException("Unknown IdCommercialisable: " + idsCommercialisableList.IdsToString(id => id.ToString()));
		}

		/// <summary>
		/// The parameter is compared with Commercialisation_Lien.IdActeurJuridique, so links are
		/// selected by that acteur id. Links are returned in the Rang order of their type.
		/// </summary>
		public CommercialisationData GetCommercialisationData (int idDepartementCommercial, RefonteDataContext rdc)
		{
			CommercialisationData result = new CommercialisationData();
			List<EntiteReferenceLibelle> dbleList = new List<EntiteReferenceLibelle>();
			foreach (Commercialisation_Lien cl in rdc.Commercialisation_Lien.Where(cl => cl.IdActeurJuridique == idDepartementCommercial).OrderBy(cl => cl.Commercialisation_Type.Rang))
			{
				LienCommercialisation lienCommercialisation = new LienCommercialisation();
				FillLienCommercialisation(lienCommercialisation, cl);
				// Resolves the link's hierarchy commercialisables to entity references with null
				// labels. The list is materialised so the same objects sit both in the link's
				// entry and in the shared dbleList.
				List<EntiteReferenceLibelle> qLibelleRef = GetEntiteReferenceDict(cl.Commercialisation_LienHierarchie.Select(lienHierarchie => lienHierarchie.IdCommercialisable), rdc).Values.Select(er => new EntiteReferenceLibelle(er, null)).ToList();
				// References from every link are gathered here so SetLibelles runs once for the
				// whole set, not once per link.
				dbleList.AddRange(qLibelleRef);
				KeyValuePair<LienCommercialisation, IList<EntiteReferenceLibelle>> lien = new KeyValuePair<LienCommercialisation, IList<EntiteReferenceLibelle>>(lienCommercialisation, qLibelleRef);
				result.Liens.Add(lien);
			}
			// Throws NullReferenceException if the EntiteDataService setter was never called. The
			// comparer gets the SetLibelles result and the type order ActeurJuridique,
			// DepartementEditorial, Marque, Serie, Enregistrement.
			EntiteDataService.EntiteReferenceComparer comparer = new EntiteDataService.EntiteReferenceComparer(m_EntiteDataService.SetLibelles(dbleList, rdc), new[] { Constants.Global.TypeEntite.IdActeurJuridique, Constants.Global.TypeEntite.IdDepartementEditorial, Constants.Global.TypeEntite.IdMarque, Constants.Global.TypeEntite.IdSerie, Constants.Global.TypeEntite.IdEnregistrement });
			foreach (KeyValuePair<LienCommercialisation, IList<EntiteReferenceLibelle>> lhl in result.Liens)
				((List<EntiteReferenceLibelle>) lhl.Value).Sort(comparer);
			return result;
		}

		public CommercialisationTD GetTableData ()
		{
			// Exposes the ReseauDeVenteList and TypeList members of this instance.
			return new DataContracts.Commercialisation.TableData { ReseauDeVenteList = ReseauDeVenteList, TypeList = TypeList };
		}

		internal CommercialisationDataService (GlobalDataService globalDataService, SocieteDataService societeDataService)
		{
			this.globalDataService = globalDataService;
			this.societeDataService = societeDataService;
		}

		internal EntiteDataService EntiteDataService {
			set { m_EntiteDataService = value; }
		}

		/// <summary>
		/// Returns null when no link has this id. Par carries the same acteur id and label either
		/// way. It is typed as a DepartementCommercial reference when that department's Visible
		/// flag is nonzero, and as an ActeurJuridique reference otherwise.
		/// </summary>
		internal LienCommercialisationPar GetLienCommercialisationPar (int idLien, RefonteDataContext rdc)
		{
			Commercialisation_Lien cl = rdc.Commercialisation_Lien.SingleOrDefault(x => x.Id == idLien);
			if (cl == null)
				return null;
			string libelleFr = ActeurJuridiqueDataService.GetDCLibelleReferenceActive(cl.IdActeurJuridique, rdc)[0];
			LienCommercialisationPar dc = new LienCommercialisationPar();
			if (cl.Societe_DepartementCommercial.Visible != 0)
				dc.Par = new EntiteReferenceLibelle(EntiteReference.NewForDepartementCommercial(cl.IdActeurJuridique), libelleFr);
			else
				dc.Par = new EntiteReferenceLibelle(EntiteReference.NewForActeurJuridique(cl.IdActeurJuridique), libelleFr);
			FillLienCommercialisation(dc, cl);
			return dc;
		}

		/// <summary>
		/// Returns an empty list for a null commercialisable. Links come back in the Rang order of
		/// their type. The dictionary is keyed by LienHierarchie id, not by link id.
		/// </summary>
		internal IList<LienCommercialisationPar> GetAttachedLiens (Commercialisation_Commercialisable dbCommercialisable, Dictionary<int, bool> lienHierarchieInclureDict, RefonteDataContext rdc)
		{
			List<LienCommercialisationPar> result = new List<LienCommercialisationPar>();
			if (dbCommercialisable == null)
				return result;
			var hierarchiqueList = dbCommercialisable.Commercialisation_LienHierarchie.OrderBy(lh => lh.Commercialisation_Lien.Commercialisation_Type.Rang).Select(lh => new { IdLienHierarchie = lh.Id, IdLien = lh.IdLien });
			foreach (var hierLien in hierarchiqueList)
			{
				bool inclure;
				// A null dictionary, or a hierarchy id missing from it, means the link is
				// included.
				if ((lienHierarchieInclureDict == null) || !lienHierarchieInclureDict.TryGetValue(hierLien.IdLienHierarchie, out inclure))
					inclure = true;
				LienCommercialisationPar dc = GetLienCommercialisationPar(hierLien.IdLien, rdc);
				dc.Inclure = inclure;
				result.Add(dc);
			}
			return result;
		}

		/// <summary>
		/// This overload and the four below return null for a null entity. Otherwise each builds a
		/// fresh factory bound to this service and the given context.
		/// </summary>
		internal CommercialisationParData GetCommercialisationParData (Societe_ActeurJuridique acteurJuridique, RefonteDataContext rdc)
		{
			if (acteurJuridique == null)
				return null;
			return new HierarchyCommercialisationFactory(rdc, this).GetCommercialisationParData(acteurJuridique);
		}

		internal CommercialisationParData GetCommercialisationParData (Societe_DepartementEditorial departementEditorial, RefonteDataContext rdc)
		{
			if (departementEditorial == null)
				return null;
			return new HierarchyCommercialisationFactory(rdc, this).GetCommercialisationParData(departementEditorial);
		}

		internal CommercialisationParData GetCommercialisationParData (Societe_Marque marque, RefonteDataContext rdc)
		{
			if (marque == null)
				return null;
			return new HierarchyCommercialisationFactory(rdc, this).GetCommercialisationParData(marque);
		}

		internal CommercialisationParData GetCommercialisationParData (Serie_Serie serie, RefonteDataContext rdc)
		{
			if (serie == null)
				return null;
			return new HierarchyCommercialisationFactory(rdc, this).GetCommercialisationParData(serie);
		}

		internal CommercialisationParData GetCommercialisationParData (Enregistrement_Fiche enregistrement, RefonteDataContext rdc)
		{
			if (enregistrement == null)
				return null;
			return new HierarchyCommercialisationFactory(rdc, this).GetCommercialisationParData(enregistrement);
		}

		/// <summary>
		/// Exclusion wins: a localite that is listed as excluded returns false even if it is also
		/// included. In implicit mode, an included IdMondeEntier matches any localite that is not
		/// excluded. Example: include {IdMondeEntier}, exclude {7}. Localite 7 gives false;
		/// localite 8 gives true in implicit mode and false otherwise.
		/// </summary>
		private static bool ContainsLocalite (LienCommercialisation lienCommercialisation, int idLocalite, bool implictModeEntier)
		{
			foreach (int idLocaliteExclude in lienCommercialisation.IdLocaliteExclude)
				if (idLocaliteExclude == idLocalite)
					return false;
			foreach (int idLocaliteInclude in lienCommercialisation.IdLocaliteInclude)
				if ((idLocaliteInclude == idLocalite) || (implictModeEntier && (idLocaliteInclude == Constants.Global.Localite.IdMondeEntier)))
					return true;
			return false;
		}

		/// <summary>
		/// Uses explicit matching only, so a link that includes just IdMondeEntier does not match
		/// other localite ids here.
		/// </summary>
		public static bool ContainsAnyLocalite (LienCommercialisation lienCommercialisation, IEnumerable<int> idsLocalite)
		{
			foreach (int idLocalite in idsLocalite)
				if (ContainsLocalite(lienCommercialisation, idLocalite, false))
					return true;
			return false;
		}

		/// <summary>
		/// Collects the entities of the given types that cover the localite, using implicit
		/// whole-world matching. Inherited links are consulted only when no own link matched. Among
		/// inherited links, those with Inclure false are skipped. The HashSet removes duplicates
		/// according to EntiteReference equality, and its enumeration order is not specified.
		/// </summary>
		public IList<EntiteReference> GetTypedEntites (CommercialisationParData commercialisationParData, byte[] idTypes, int idLocalite)
		{
			HashSet<EntiteReference> result = new HashSet<EntiteReference>();
			foreach (LienCommercialisationPar lcp in commercialisationParData.LiensPropres)
				if (idTypes.Contains(lcp.IdType) && ContainsLocalite(lcp, idLocalite, true))
					result.Add(lcp.Par.EntiteReference);
			if (result.Count == 0)
				foreach (var li in commercialisationParData.LiensHerites)
					foreach (LienCommercialisationPar lcp in li.Item2)
						if (lcp.Inclure && idTypes.Contains(lcp.IdType) && ContainsLocalite(lcp, idLocalite, true))
							result.Add(lcp.Par.EntiteReference);
			List<EntiteReference> resultList = result.ToList();
			// The list is trimmed to its count because it is returned and kept as is.
			resultList.TrimExcess();
			return resultList;
		}

		/// <summary>
		/// Copies the link id and type onto the contract. It then builds the include and exclude
		/// lists, and their display strings, for localites, sales networks, products and
		/// specialities.
		/// </summary>
		private void FillLienCommercialisation (LienCommercialisation lien, Commercialisation_Lien cl)
		{
			lien.IdLien = cl.Id;
			lien.Type = GetType(cl.IdType);
			lien.IdType = cl.IdType;
			// Localites are ordered by their French label, so IdLocaliteInclude, IdLocaliteExclude
			// and the Localites string all share one order.
			var qInclureGlobalIdLocalite = cl.Commercialisation_LienLocalite.Where(zg => zg.Inclure).OrderBy(zg => zg.Global_Localite.LibelleFr).Select(zg => zg.IdLocalite);
			var qExclureGlobalIdLocalite = cl.Commercialisation_LienLocalite.Where(zg => !zg.Inclure).OrderBy(zg => zg.Global_Localite.LibelleFr).Select(zg => zg.IdLocalite);
			lien.IdLocaliteInclude = qInclureGlobalIdLocalite.ToList();
			lien.IdLocaliteExclude = qExclureGlobalIdLocalite.ToList();
			lien.Localites = CombineInclureExclure(qInclureGlobalIdLocalite.Select(idLocalite => globalDataService.GetLocalite(idLocalite)), qExclureGlobalIdLocalite.Select(idLocalite => globalDataService.GetLocalite(idLocalite)));

			// Sales networks and products are ordered by Rang, while specialities are ordered by
			// French label.
			var qInclureReseauDeVente = cl.Commercialisation_LienReseauDeVente.Where(lrdv => lrdv.Inclure).OrderBy(lrdv => lrdv.Commercialisation_ReseauDeVente.Rang).Select(lrdv => GetReseauDeVente(lrdv.IdReseauDeVente));
			var qExclureReseauDeVente = cl.Commercialisation_LienReseauDeVente.Where(lrdv => !lrdv.Inclure).OrderBy(lrdv => lrdv.Commercialisation_ReseauDeVente.Rang).Select(lrdv => GetReseauDeVente(lrdv.IdReseauDeVente));
			lien.ReseauDeVente = CombineInclureExclure(qInclureReseauDeVente, qExclureReseauDeVente);
			
			var qInclureProduit = cl.Commercialisation_LienProduit.Where(lp => lp.Inclure).OrderBy(lp => lp.Societe_Produit.Rang).Select(lp => societeDataService.GetProduit(lp.IdProduit));
			var qExclureProduit = cl.Commercialisation_LienProduit.Where(lp => !lp.Inclure).OrderBy(lp => lp.Societe_Produit.Rang).Select(lp => societeDataService.GetProduit(lp.IdProduit));
			lien.Produits = CombineInclureExclure(qInclureProduit, qExclureProduit);

			var qInclureSpecialite = cl.Commercialisation_LienSpecialite.Where(lse => lse.Inclure).OrderBy(lse => lse.Societe_Specialite.LibelleFr).Select(lse => societeDataService.GetSpecialite(lse.IdSpecialite));
			var qExclureSpecialite = cl.Commercialisation_LienSpecialite.Where(lse => !lse.Inclure).OrderBy(lse => lse.Societe_Specialite.LibelleFr).Select(lse => societeDataService.GetSpecialite(lse.IdSpecialite));
			lien.Specialites = CombineInclureExclure(qInclureSpecialite, qExclureSpecialite);

			lien.Ingres_cg_ccible = cl.Ingres_cg_ccible;
		}

		/// <summary>
		/// Joins each side with ", " and then merges the two strings through the string overload.
		/// </summary>
		private static string CombineInclureExclure (IEnumerable<string> qInclure, IEnumerable<string> qExclure)
		{
			string inclure = String.Join(", ", qInclure.ToArray());
			string exclure = String.Join(", ", qExclure.ToArray());
			return CombineInclureExclure(inclure, exclure);
		}

		/// <summary>
		/// Example: inclure "A, B" with exclure "C" gives "A, B, sauf C". An empty inclure gives
		/// "sauf C", and an empty exclure returns inclure unchanged, even when that is empty.
		/// </summary>
		private static string CombineInclureExclure (string inclure, string exclure)
		{
			if (exclure.Length == 0)
				return inclure;
			if (inclure.Length == 0)
				return "sauf " + exclure;
			return inclure + ", sauf " + exclure;
		}

		/// <summary>
		/// Returns the first own link of this type that covers any of the localites. Failing that,
		/// it returns the first included inherited link, following LiensHerites order, or null if
		/// none matches.
		/// </summary>
		private static LienCommercialisationPar Find (CommercialisationParData commercialisationParData, byte idType, IEnumerable<int> idsLocalite)
		{
			foreach (LienCommercialisationPar lcp in commercialisationParData.LiensPropres)
				if ((lcp.IdType == idType) && ContainsAnyLocalite(lcp, idsLocalite))
					return lcp;
			var q = from li in commercialisationParData.LiensHerites from lcp in li.Item2 where lcp.Inclure && (lcp.IdType == idType) && ContainsAnyLocalite(lcp, idsLocalite) select lcp;
			return q.FirstOrDefault();
		}

		/// <summary>
		/// Types are tried in order, Distribution then DiffusionDistribution. For each type, the
		/// three localite arrays are tried in turn, and the first hit ends the search. Example: if
		/// Distribution matches no array but DiffusionDistribution matches the first, the
		/// DiffusionDistribution link is returned. The result is null when neither type matches any
		/// array.
		/// </summary>
		public LienCommercialisationPar GetInitialDistributeur (int idMarque, RefonteDataContext refonteDataContext)
		{
			CommercialisationParData commercialisationParData = GetCommercialisationParDataForMarque(idMarque, refonteDataContext);
			int[] idsLocaliteFrance = { 74 };
			int[] idsLocaliteMondeDuLangage = { 404 };
			int[] idsLocaliteMonde = { 395 };
			LienCommercialisationPar lcp = null;
			foreach (var idType in new byte[] { Constants.Commercialisation.Type.IdDistribution, Constants.Commercialisation.Type.IdDiffusionDistribution })
			{
				lcp = Find(commercialisationParData, idType, idsLocaliteFrance);
				if (lcp == null)
				{
					lcp = Find(commercialisationParData, idType, idsLocaliteMondeDuLangage);
					if (lcp == null)
						lcp = Find(commercialisationParData, idType, idsLocaliteMonde);
				}
				if (lcp != null)
					break;
			}
			return lcp;
		}
	}
}
