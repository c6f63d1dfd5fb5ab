/*
 * Loads congress data in batches for search, reconciliation and export from two sources: forms and
 * fields entered locally in the Congres_ tables, and imported ObvoLio records linked through
 * Congres_NoticeObvoLio. Locally entered values take precedence. GetFormesXml finds one authority
 * form per id by trying a cache table, then local forms, then ObvoLio forms, and GetFormesAutorite
 * turns the result into display strings. The two Fill methods take a dictionary built by the
 * caller and keyed by congress id. They query the tables for all keys at once, copy fields into
 * the existing value objects, replace remaining nulls with empty values, and last attach the
 * forms. Both form builders keep the type only for the first authority form found per id and mark
 * every later one as rejected.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.Congres;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers;
using SynoVex.Welnolia.Refonte.DataContracts.Congres;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Constants;


namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class CongresDataService : CongresTableData
	{
		/// <summary>
		/// Declared volatile, so a list reference assigned on one thread is read fresh by other
		/// threads without a lock.
		/// </summary>
		internal volatile IList<IdLibelle<short>> m_BlockGestionList;

		/// <returns>Les données des tables nécessaires à la saisie des congrès (pour ajax)</returns>
		public TableData GetTableData()
		{
			// Wraps the GenreList and TypeQualificatifList inherited from CongresTableData in a
			// new TableData object on each call.
			return new TableData
				{
					GenreList = GenreList,
					TypeQualificatifList = TypeQualificatifList
				};
		}

		/// <summary>
		/// Internal, so only code in this assembly can create an instance; the batch methods below
		/// are static and need none.
		/// </summary>
		internal CongresDataService()
		{
		}

		//Only within package SynoVex.Welnolia.Refonte.DataLayer.Services because below code is tied to Congres_ tables.
		//NOTE: METHODS BELOW MUST NOT RETURN NULL.
		#region Csn : used by Congres and by Auteur

		//formes unique pour chaque idCongres (pas d'ordre spécial dans les formes)
		//no forme nominale -> forme obvolio nominale (DirtyForme??)
		//retour non null, pour forme non null

		/// <param name="idsCongres">non null containing all idsCongres (can be empty)</param>
		/// <param name="rdc">exists everywhere</param>
		/// <param name="skipCache">Uitile pour le loaded, pour être juste en batch et à jour.</param>
		/// <returns>idCongresToFormeXmlCouple</returns>
		public static Dictionary<int, CongresFormeXml> GetFormesXml(IEnumerable<int> idsCongres, RefonteDataContext rdc, bool skipCache = false)
		{
			// Resolves ids in three passes, and each pass queries only the ids still unresolved:
			// the cache table, then local authority forms, then ObvoLio authority forms. The set
			// removes duplicate ids and shrinks as ids are resolved, so a later pass never
			// overrides an earlier one. Example: for ids 5, 7 and 9, with a cache row for 5 and a
			// local authority form for 7, the ObvoLio query asks only for 9.
			var idsToDoSet = new HashSet<int>(idsCongres);

			var idCongresToFormeXmlCouple = new Dictionary<int, CongresFormeXml>(idsToDoSet.Count);
			// Empty input returns an empty dictionary without touching the database.
			if (idsToDoSet.Count == 0) return idCongresToFormeXmlCouple;

			var idsToDo = idsToDoSet.ToList();

			if (!skipCache)
			{
				// Only cache rows with the valid status count; an id whose cache row has another
				// status falls through to the form tables. Unlike local forms, cache rows also
				// supply the subdivision and the code.
				var cacheCFAs = rdc.Cache_CongresFormeAutorite.Where(ccfa => idsToDo.Contains(ccfa.IdCongres) && ccfa.IdStatut == Constants.Cache.Statut.IdValid); //SELECT 1 : Cheap !
				foreach (var x in (from ccfa in cacheCFAs select new { ccfa.IdCongres, ccfa.Code, ccfa.Forme, ccfa.Subdivision }))
				{
					var idCongres = x.IdCongres;
					idsToDoSet.Remove(idCongres);
					idCongresToFormeXmlCouple[idCongres] = new CongresFormeXml(x.Forme, x.Subdivision, x.Code);
				}
				if (idsToDoSet.Count == 0) return idCongresToFormeXmlCouple;

				// Rebuilt from the shrunken set, so the next query asks only for the ids that are
				// still unresolved.
				idsToDo = idsToDoSet.ToList();
			}

			// The IdTypeForme ordering is a no-op because the filter keeps only Pack; RangForme
			// decides, and since each later row overwrites the entry, the descending order leaves
			// the form with the lowest RangForme, the authority form of GetSearchFormes.
			var congreses = rdc.Congres_Forme.Where(cf => idsToDo.Contains(cf.IdCongres) && cf.IdTypeForme == TypeForme.IdAutorite)
			                  .OrderBy(cf => cf.IdTypeForme)
			                  .ThenByDescending(cf => cf.RangForme)
			                  .Select(cf => new { cf.IdCongres, cf.Forme });
			// Local forms carry no subdivision or code, so both are null in their CongresFormeXml.
			foreach (var x in congreses)
			{
				var idCongres = x.IdCongres;
				idsToDoSet.Remove(idCongres);
				idCongresToFormeXmlCouple[idCongres] = new CongresFormeXml(x.Forme, null, null);
			}
			if (idsToDoSet.Count == 0) return idCongresToFormeXmlCouple;

			idsToDo = idsToDoSet.ToList();

			// The congress id is reached through the ObvoLio record's link to
			// Congres_NoticeObvoLio. Rows arrive in ascending Id and each one overwrites the
			// previous, so when an id has several ObvoLio authority forms, the one with the
			// highest Id is kept.
			var bnfs = rdc.ObvoLio_CongresForme.Where(bcf => idsToDo.Contains(bcf.ObvoLio_Congres.Congres_NoticeObvoLio.IdCongres) && bcf.IdTypeForme == TypeForme.IdAutorite)
			              .OrderBy(bcf => bcf.Id)
			              .Select(bcf => new { bcf.ObvoLio_Congres.Congres_NoticeObvoLio.IdCongres, bcf.Forme, bcf.Subdivision, bcf.Code });
			foreach (var x in bnfs)
			{
				var idCongres = x.IdCongres;
				idsToDoSet.Remove(idCongres);
				idCongresToFormeXmlCouple[idCongres] = new CongresFormeXml(x.Forme, x.Subdivision, x.Code);
			}

			// Ids found in no pass are given entries through a lambda that yields null, and
			// GetFormesAutorite maps such null values to Congres.NoCalipse.
			CollectionUtils.EnsureKeysExist(idCongresToFormeXmlCouple, idsToDoSet, id => null);
			return idCongresToFormeXmlCouple;
		}

		/// <param name="idsCongres">can be empty</param>
		/// <returns>idCongresToFormeDirty</returns>
		public static Dictionary<int, String> GetFormesAutorite(IEnumerable<int> idsCongres, bool formeNormee,
			RefonteDataContext rdc, bool skipCache)
		{
			// The set here only sizes the dictionary and ends early on empty input; GetFormesXml
			// receives the original sequence and removes duplicates itself.
			var idsToDoSet = new HashSet<int>(idsCongres);

			var idCongresToFormeDirty = new Dictionary<int, String>(idsToDoSet.Count);
			if (idsToDoSet.Count == 0) return idCongresToFormeDirty;

			//POUR LES CHARGEMENTS INITIAUX : must be in synch with what is in "search-gt" recon search query

			foreach (var kvp in GetFormesXml(idsCongres, rdc, skipCache))
			{
				var idCongres = kvp.Key;
				// A null value means no pass found a form, so the id's Congres.NoCalipse value is
				// used instead, and each returned key holds a string.
				if (kvp.Value == null)
					idCongresToFormeDirty[idCongres] = Congres.NoCalipse(idCongres);
				else
				{
					// formeNormee selects GetFormeNormee(false); otherwise FormeNominale is
					// returned as it stands.
					if (formeNormee)
						idCongresToFormeDirty[idCongres] = kvp.Value.GetFormeNormee(false);
					else
						idCongresToFormeDirty[idCongres] = kvp.Value.FormeNominale;
				}
			}
			return idCongresToFormeDirty;
		}

		#endregion
		#region SearchData

		/// <returns>!null, with all idCongres keys</returns>
		internal static Dictionary<int, SearchFormes> GetSearchFormes(Int32[] uniqueIdsCongres, bool forMatiere, RefonteDataContext rdc)
		{
			// Every id gets an empty SearchFormes up front, so the lookups below cannot miss and
			// ids without forms still appear. ToDictionary throws on a repeated id, so the ids
			// must be unique.
			var idCongresToSearchFormes = uniqueIdsCongres.ToDictionary(id => id, id => new SearchFormes());
			// Sorting by id, type and rank means a congress's local authority forms arrive in rank
			// order, so the lowest-ranked one is met first.
			var formes = rdc.Congres_Forme.Where(forme => uniqueIdsCongres.Contains(forme.IdCongres))
			                          .OrderBy(forme => forme.IdCongres).ThenBy(forme => forme.IdTypeForme).ThenBy(forme => forme.RangForme);
			// Shared by both loops; it records the ids that already have an authority form, first
			// from local forms, then from ObvoLio.
			var idCongresPack1 = new HashSet<int>();
			foreach (var forme in formes)
			{
				var idCongres = forme.IdCongres;
				var searchFormes = idCongresToSearchFormes[idCongres];
				var idTypeForme = forme.IdTypeForme;
				if (idTypeForme == TypeForme.IdAutorite)
				{
					// Only the first authority form per id keeps that type; later ones are recast
					// as rejected. Example: local authority forms at ranks 1 and 2 plus one
					// ObvoLio authority form leave rank 1 as the authority form and the other two
					// as rejected, with sourceFormeAutorité set to Welnolia.
					if (idCongresPack1.Contains(idCongres))
						idTypeForme = TypeForme.IdRejetee;
					else
					{
						searchFormes.sourceFormeAutorité = Source.Welnolia;
						searchFormes.sortFormes = forme.SortFormes;
						idCongresPack1.Add(idCongres);
					}
				}
				var searchForme = new SearchFormes.Forme
					{
						idForme = forme.Id,
						source = Source.Welnolia,
						idTypeForme = idTypeForme,
						forme = forme.FormeNormeeIgnoreVisibility,
						qualificatifs = null
					};
				searchFormes.searchFormes.Add(searchForme);
			}

			var forBnfs = rdc.ObvoLio_CongresForme.Where(bcf => uniqueIdsCongres.Contains(bcf.ObvoLio_Congres.Congres_NoticeObvoLio.IdCongres));
			if (!forMatiere) forBnfs = forBnfs.Where(bcf => !bcf.ExisteSubdivision);
			// Ordered by notice, then type, then Id; among an id's ObvoLio authority forms, the
			// one with the lowest notice id, then the lowest Id, is met first.
			forBnfs = forBnfs.OrderBy(bcf => bcf.IdNotice).ThenBy(bcf => bcf.IdTypeForme).ThenBy(bcf => bcf.Id);

			foreach (var x in (from bcf in forBnfs
			                   select new { idCongres = bcf.ObvoLio_Congres.Congres_NoticeObvoLio.IdCongres, bcf = bcf }))
			{
				var idCongres = x.idCongres;
				var bcf = x.bcf;
				var searchFormes = idCongresToSearchFormes[x.idCongres];
				var idTypeForme = bcf.IdTypeForme;
				if (idTypeForme == TypeForme.IdAutorite)
				{
					// An ObvoLio authority form wins only when no local one was seen, because the
					// local loop ran first and filled idCongresPack1.
					if (idCongresPack1.Contains(idCongres))
						idTypeForme = TypeForme.IdRejetee;
					else
					{
						searchFormes.sourceFormeAutorité = Source.ObvoLio;
						// isComposite is set only in this branch, from the ObvoLio subdivision
						// flag; a local authority form leaves it at its default.
						searchFormes.isComposite = bcf.ExisteSubdivision;
						searchFormes.sortFormes = bcf.SortFormes;
						idCongresPack1.Add(idCongres);
					}
				}
				var searchForme = new SearchFormes.Forme
					{
						idForme = bcf.Id,
						source = Source.ObvoLio,
						idTypeForme = idTypeForme,
						forme = bcf.FormeNormee,
						qualificatifs = null
					};
				searchFormes.searchFormes.Add(searchForme);
			}

			return idCongresToSearchFormes;
		}

		/// <summary>
		/// Expects each value to already hold a listData object. It fills values in place and adds
		/// no keys, so an id with no rows keeps only its id, its NoCalipse value, the defaults set
		/// near the end and its forms.
		/// </summary>
		internal static void FillAuteurSearchData(Dictionary<int, AuteurSearchData> idCongresToAuteurSearchData, bool forSearchEngine, RefonteDataContext rdc)
		{
			// Runs before any query, so every key gets its id and NoCalipseAuteur value even when
			// it has no row anywhere.
			foreach (var kvp in idCongresToAuteurSearchData)
			{
				var idCongres = kvp.Key;
				var listData = kvp.Value.listData;
				listData.IdCongres = idCongres;
				listData.NoCalipse = Congres.NoCalipseAuteur(idCongres);
			}

			var idsCongres = idCongresToAuteurSearchData.Keys.ToArray();

			foreach (var x in from cc in rdc.Congres_Congres
			                  where idsCongres.Contains(cc.Id)
			                  select new
				                  {
					                  idCongres = cc.Id,
					                  idRapprochement = (byte) (cc.QuandRapprochement != null ? 2 : 1),
					                  idNoticeObvoLioPrevu = cc.IdNoticeObvoLioPrevu,
					                  quandCreation = cc.QuandCreation,
					                  idUtilisateurCreation = cc.IdUtilisateurCreation,
									  quandMiseAJour = cc.QuandMiseAJour,
									  idUtilisateurMiseAJour = cc.IdUtilisateurMiseAJour,
					                  idEtat = cc.IdEtat,
					                  idStatut = cc.IdStatut,
					                  idSource = cc.IdSource,
					                  idFournisseur = cc.IdFournisseur.Value,
					                  niveauLiaisonObvoLio = (NiveauLiaisonObvoLio) cc.NiveauLiaisonObvoLio
				                  })
			{
				var idCongres = x.idCongres;
				var auteurSearchData = idCongresToAuteurSearchData[idCongres];
				var listData = auteurSearchData.listData;

				listData.IdRapprochement = x.idRapprochement;
				listData.IdNoticeObvoLioPrevu = x.idNoticeObvoLioPrevu;
				auteurSearchData.quandCreation = x.quandCreation;
				auteurSearchData.idUtilisateurCreation = x.idUtilisateurCreation;
				auteurSearchData.quandMiseAJour = x.quandMiseAJour;
				auteurSearchData.idUtilisateurMiseAJour = x.idUtilisateurMiseAJour;

				listData.IdEtat = x.idEtat;
				listData.IdStatut = x.idStatut;
				listData.IdSource = x.idSource;
				listData.IdFournisseur = x.idFournisseur;
				listData.NiveauLiaisonObvoLio = x.niveauLiaisonObvoLio;
			}

			foreach (var x in (from cf in rdc.Congres_Fiche
			                   where idsCongres.Contains(cf.IdCongres)
			                   select new
				                   {
					                   idCongres = cf.IdCongres,
					                   idGenre = cf.IdGenre,
					                   idNationalite = cf.IdNationalite,
					                   idNationalite2 = cf.IdNationalite2,
					                   dateDebut = cf.DateDebut,
					                   dateFin = cf.DateFin,
					                   idLanguesEcritureXml = cf.IdLanguesEcriture,
					                   idLanguesTraductionXml = cf.IdLanguesTraduction
				                   }))
			{
				var idCongres = x.idCongres;
				var listData = idCongresToAuteurSearchData[idCongres].listData;

				listData.IdGenreCongres = x.idGenre;
				// With no primary nationality, IdsNationalite stays null so the ObvoLio pass can
				// supply it; an IdNationalite2 of 0 means there is no second one. Example: 12 and
				// 0 give [12]; 12 and 40 give [12, 40].
				if (x.idNationalite != null)
				{
					if (x.idNationalite2 == 0)
						listData.IdsNationalite = new[] { (int)x.idNationalite }.ToList();
					else
						listData.IdsNationalite = new[] { (int)x.idNationalite, x.idNationalite2 }.ToList();
				}
				// Local dates and language lists are always written. The ObvoLio pass below
				// refills a date only when it is null or empty, and a language list only when it
				// is null.
				listData.DateDebutNaissance = DateUtils.Cleanup(x.dateDebut);
				listData.DateFinMort = DateUtils.Cleanup(x.dateFin);
				listData.IdsLangueEcriture = GlobalDataService.IdLanguesXmlToList(x.idLanguesEcritureXml, false);
				listData.IdsLangueTraduction = GlobalDataService.IdLanguesXmlToList(x.idLanguesTraductionXml, false);
			}

			// Must run after the Congres_Fiche pass, because apart from the notice id, ISNI and
			// ARK it only fills gaps that pass left.
			foreach (var x in (from bc in rdc.ObvoLio_Congres
			                   where idsCongres.Contains(bc.Congres_NoticeObvoLio.IdCongres)
			                   select new
				                   {
					                   idCongres = bc.Congres_NoticeObvoLio.IdCongres,
					                   idNoticeObvoLio = bc.IdNotice,
					                   isni = bc.ISNI,
					                   ark = bc.ARK,
					                   idGenre = bc.IdGenre,
					                   idNationalite = bc.IdNationalite,
					                   dateDebut = bc.DateDebut,
					                   dateFin = bc.DateFin,
					                   idLanguesEcrituteXml = bc.IdLanguesEcriture,
					                   idLanguesTraductionXml = bc.IdLanguesTraduction
				                   }))
			{
				var idCongres = x.idCongres;
				var listData = idCongresToAuteurSearchData[idCongres].listData;

				// These three come only from ObvoLio and are overwritten on each row, so with
				// several linked records the last one read wins; the fields below are set only
				// while still missing.
				listData.IdNoticeObvoLio = x.idNoticeObvoLio;
				listData.ISNI = x.isni;
				listData.ARK = x.ark;

				//Préférence aux données calipso saisies
				if (listData.IdGenreCongres == null)
					listData.IdGenreCongres = x.idGenre;
				if (listData.IdsNationalite == null)
					listData.IdsNationalite = new[] { x.idNationalite }.ToList();
				// Uses IsNullOrEmpty, so an empty local date is replaced as well.
				if (string.IsNullOrEmpty(listData.DateDebutNaissance))
					listData.DateDebutNaissance = DateUtils.Cleanup(x.dateDebut);
				if (string.IsNullOrEmpty(listData.DateFinMort))
					listData.DateFinMort = DateUtils.Cleanup(x.dateFin);
				if (listData.IdsLangueEcriture == null)
					listData.IdsLangueEcriture = GlobalDataService.IdLanguesXmlToList(x.idLanguesEcrituteXml, true);
				if (listData.IdsLangueTraduction == null)
					listData.IdsLangueTraduction = GlobalDataService.IdLanguesXmlToList(x.idLanguesTraductionXml, true);
			}

			//Suite à la vue des "IL FAUT QU'ILS SOIENT VIDES, permet de faire CollectionChanged.HasValue mais null les ...2."
			//De plus, in reconciliation.js we test for length==0
			foreach (var idCongres in idsCongres)
			{
				// After this loop no key has a null genre, nationality list, date or language
				// list: genre becomes 0, lists become empty arrays and dates become empty strings.
				var listData = idCongresToAuteurSearchData[idCongres].listData;
				if (listData.IdGenreCongres == null)
					listData.IdGenreCongres = 0;
				if (listData.IdsNationalite == null)
					listData.IdsNationalite = new int[0];
				if (listData.DateDebutNaissance == null) //not used in reconciliation
					listData.DateDebutNaissance = "";
				if (listData.DateFinMort == null)
					listData.DateFinMort = "";
				if (listData.IdsLangueEcriture == null)
					listData.IdsLangueEcriture = new short[0];
				if (listData.IdsLangueTraduction == null)
					listData.IdsLangueTraduction = new short[0];
			}

			// Search-engine callers get every typed form from GetSearchFormes, with forMatiere
			// true so subdivided ObvoLio forms are kept. Other callers get one normalized
			// authority string per id in ListForme, read with the cache enabled.
			if (forSearchEngine)
			{
				foreach (var kvp in GetSearchFormes(idsCongres, true, rdc))
				{
					var idCongres = kvp.Key;
					var searchFormes = kvp.Value;
					idCongresToAuteurSearchData[idCongres].searchFormes = searchFormes;
				}
			}
			else
			{
				foreach (var kvp in GetFormesAutorite(idsCongres, true, rdc, false))
				{
					var idCongres = kvp.Key;
					var formeAutorite = kvp.Value;
					idCongresToAuteurSearchData[idCongres].listData.ListForme = formeAutorite;
				}
			}
		}

		#endregion
		#region ExportData

		/// <summary>
		/// Follows the same selection and demotion rules as GetSearchFormes, but builds
		/// ExportFormes entries that carry the raw form and, for ObvoLio, the subdivision and code,
		/// with no source or sort data.
		/// </summary>
		internal static Dictionary<int, ExportFormes> GetExportFormes(Int32[] uniqueIdsCongres, bool forMatiere, RefonteDataContext rdc)
		{
			// Ids become keys up front, so each requested id is present even without forms; a
			// repeated id makes ToDictionary throw.
			var idCongresToSearchFormes = uniqueIdsCongres.ToDictionary(id => id, id => new ExportFormes());
			var formes = rdc.Congres_Forme.Where(forme => uniqueIdsCongres.Contains(forme.IdCongres))
							  .OrderBy(forme => forme.IdCongres).ThenBy(forme => forme.IdTypeForme).ThenBy(forme => forme.RangForme);
			var idCongresPack1 = new HashSet<int>();
			foreach (var forme in formes)
			{
				var idCongres = forme.IdCongres;
				var exportFormes = idCongresToSearchFormes[idCongres];
				var idTypeForme = forme.IdTypeForme;
				if (idTypeForme == TypeForme.IdAutorite)
				{
					if (idCongresPack1.Contains(idCongres))
						idTypeForme = TypeForme.IdRejetee;
					else
						idCongresPack1.Add(idCongres);
				}
				// FormeNormee fills all three normalized fields for a local form, and its
				// subdivision and obvolioCode stay unset.
				var searchForme = new ExportFormes.Forme
				{
					idForme = forme.Id,
					idTypeForme = idTypeForme,
					formeNormee = forme.FormeNormee,
					formeNormeeLight = forme.FormeNormee,
					formeNormeeTete = forme.FormeNormee,
					forme = forme.Forme,
				};
				exportFormes.exportFormes.Add(searchForme);
			}

			var forBnfs = rdc.ObvoLio_CongresForme.Where(bcf => uniqueIdsCongres.Contains(bcf.ObvoLio_Congres.Congres_NoticeObvoLio.IdCongres));
			if (!forMatiere) forBnfs = forBnfs.Where(bcf => !bcf.ExisteSubdivision);
			forBnfs = forBnfs.OrderBy(bcf => bcf.IdNotice).ThenBy(bcf => bcf.IdTypeForme).ThenBy(bcf => bcf.Id);

			foreach (var x in (from bcf in forBnfs
							   select new { idCongres = bcf.ObvoLio_Congres.Congres_NoticeObvoLio.IdCongres, bcf = bcf }))
			{
				var idCongres = x.idCongres;
				var bcf = x.bcf;
				var exportFormes = idCongresToSearchFormes[idCongres];
				var idTypeForme = bcf.IdTypeForme;
				if (idTypeForme == TypeForme.IdAutorite)
				{
					if (idCongresPack1.Contains(idCongres))
						idTypeForme = TypeForme.IdRejetee;
					else
						idCongresPack1.Add(idCongres);
				}
				var searchForme = new ExportFormes.Forme
				{
					idForme = bcf.Id,
					idTypeForme = idTypeForme,
					formeNormee = bcf.FormeNormee,
					formeNormeeLight = bcf.FormeNormee,
					formeNormeeTete = bcf.FormeNormeeTete,
					forme = bcf.Forme,
					subdivision = bcf.Subdivision,
					obvolioCode = bcf.Code
				};
				exportFormes.exportFormes.Add(searchForme);
			}

			return idCongresToSearchFormes;
		}

		/// <summary>
		/// Export counterpart of FillAuteurSearchData. It fills the caller's AuteurExportData
		/// values in place, adds collectivity, note, comment, source, address and nationality
		/// codes, and always attaches export forms.
		/// </summary>
		public static void FillAuteurExportData(Dictionary<int, AuteurExportData> idCongresToAuteurExportData, bool forMatiere, RefonteDataContext rdc)
		{
			foreach (var kvp in idCongresToAuteurExportData)
			{
				var idCongres = kvp.Key;
				var listData = kvp.Value.listData;
				listData.IdCongres = idCongres;
			}

			var idsCongres = idCongresToAuteurExportData.Keys.ToArray();

			// Collects every nationality id that any source may use: the local primary when set,
			// the ObvoLio one, and the local second when it is not 0. Union removes duplicates, so
			// the code lookup below is a single query.
			var idsNationalite = (from cf in rdc.Congres_Fiche where idsCongres.Contains(cf.IdCongres) && cf.IdNationalite != null select cf.IdNationalite.Value).Union(
											    from cf in rdc.ObvoLio_Congres where idsCongres.Contains(cf.Congres_NoticeObvoLio.IdCongres) select cf.IdNationalite).Union(
											    from cf in rdc.Congres_Fiche where idsCongres.Contains(cf.IdCongres) && cf.IdNationalite2 != 0 select cf.IdNationalite2).ToArray();

			// Maps each locality id to its code under the Welnolia normalisation; ToDictionary
			// throws if a locality has two codes under it. Ids without a code are absent, and the
			// TryGetValue calls below then leave the code fields unset.
			var idLocaliteToCode = (from glc in rdc.Global_CodeLocalite
			                        where idsNationalite.Contains(glc.IdLocalite) && glc.IdNormalisation == Normalisation.IdWelnolia
			                        select new { glc.IdLocalite, glc.Code }).ToDictionary(g => g.IdLocalite, g => g.Code);

			foreach (var x in from cc in rdc.Congres_Congres
			                   where idsCongres.Contains(cc.Id)
			                   select new
				                   {
					                   idCongres = cc.Id,
					                   idRapprochement = (byte) (cc.QuandRapprochement != null ? 2 : 1),
					                   quandCreation = cc.QuandCreation,
					                   idUtilisateurCreation = cc.IdUtilisateurCreation,
									   quandMiseAJour = cc.QuandMiseAJour,
									   idUtilisateurMiseAJour = cc.IdUtilisateurMiseAJour,
					                   idEtat = cc.IdEtat,
					                   idStatut = cc.IdStatut,
					                   idSource = cc.IdSource,
					                   idFournisseur = cc.IdFournisseur.Value,
					                   niveauLiaisonObvoLio = (NiveauLiaisonObvoLio) cc.NiveauLiaisonObvoLio,
					                   ingres = cc.Ingres_au_cnonotice
				                   })
			{
				var idCongres = x.idCongres;
				var ed = idCongresToAuteurExportData[idCongres];
				var listData = ed.listData;

				listData.IdRapprochement = x.idRapprochement;
				ed.quandCreation = x.quandCreation;
				ed.idUtilisateurCreation = x.idUtilisateurCreation;
				ed.quandMiseAJour = x.quandMiseAJour;
				ed.idUtilisateurMiseAJour = x.idUtilisateurMiseAJour;

				listData.IdEtat = x.idEtat;
				listData.IdStatut = x.idStatut;
				listData.IdSource = x.idSource;
				listData.IdFournisseur = x.idFournisseur;
				listData.NiveauLiaisonObvoLio = x.niveauLiaisonObvoLio;
				// A null Ingres_au_cnonotice leaves the property at its existing value.
				if (x.ingres != null)
					ed.Ingres_au_cnonotice = x.ingres.Value;
			}

			// Holds the ids whose genre came from Congres_Fiche; the ObvoLio pass calls Add on
			// this set to decide whether it may set the genre.
			var idsCongreswithGenreFromFiche = new HashSet<int>();

			foreach (var x in from cf in rdc.Congres_Fiche
			                  where idsCongres.Contains(cf.IdCongres)
			                  select new
				                  {
					                  idCongres = cf.IdCongres,
					                  idGenre = cf.IdGenre,
					                  idNationalite = cf.IdNationalite,
					                  idNationalite2 = cf.IdNationalite2,
					                  dateDebut = cf.DateDebut,
					                  dateFin = cf.DateFin,
					                  idLanguesEcritureXml = cf.IdLanguesEcriture,
					                  idLanguesTraductionXml = cf.IdLanguesTraduction,
					                  idCongresCollectivite = cf.IdCollectivite,
					                  noteNationalite = cf.NoteNationalite,
					                  commentaire = cf.Commentaire,
					                  source = cf.Source,
					                  adresse = cf.Adresse
				                  })
			{
				var idCongres = x.idCongres;
				var ed = idCongresToAuteurExportData[idCongres];
				var listData = ed.listData;

				// A null local genre is neither written nor recorded, which leaves the genre open
				// for ObvoLio.
				if (x.idGenre != null)
				{
					idsCongreswithGenreFromFiche.Add(idCongres);
					listData.IdGenreCongres = x.idGenre;
				}
				if (x.idNationalite != null)
				{
					if (x.idNationalite2 == 0)
						listData.IdsNationalite = new[] { (int)x.idNationalite }.ToList();
					else
						listData.IdsNationalite = new[] { (int)x.idNationalite, x.idNationalite2 }.ToList();
				}
				listData.DateDebutNaissance = DateUtils.Cleanup(x.dateDebut);
				listData.DateFinMort = DateUtils.Cleanup(x.dateFin);
				listData.IdsLangueEcriture = GlobalDataService.IdLanguesXmlToList(x.idLanguesEcritureXml, false);
				listData.IdsLangueTraduction = GlobalDataService.IdLanguesXmlToList(x.idLanguesTraductionXml, false);
				ed.idCongresCollectivite = x.idCongresCollectivite;
				ed.noteNationalite = x.noteNationalite;
				ed.commentaire = x.commentaire;
				ed.source = x.source;
				ed.adresse = x.adresse;
				// If the primary nationality has no Welnolia code, nationaliteCode stays null, and
				// the ObvoLio pass may fill it.
				if (x.idNationalite != null)
				{
					string code;
					if (idLocaliteToCode.TryGetValue(x.idNationalite.Value, out code))
						ed.nationaliteCode = code;
				}
				if (x.idNationalite2 != 0)
				{
					string code2;
					if (idLocaliteToCode.TryGetValue(x.idNationalite2, out code2))
						ed.nationaliteCode2 = code2;
				}
			}

			foreach (var x in (from bc in rdc.ObvoLio_Congres
							   where idsCongres.Contains(bc.Congres_NoticeObvoLio.IdCongres)
							   select new
							   {
								   idCongres = bc.Congres_NoticeObvoLio.IdCongres,
								   idNoticeObvoLio = bc.IdNotice,
								   isni = bc.ISNI,
								   ark = bc.ARK,
								   idGenre = bc.IdGenre,
								   idNationalite = bc.IdNationalite,
								   dateDebut = bc.DateDebut,
								   dateFin = bc.DateFin,
								   idLanguesEcrituteXml = bc.IdLanguesEcriture,
								   idLanguesTraductionXml = bc.IdLanguesTraduction
							   }))
			{
				// Add returns true only when the id is not yet in the set. ObvoLio therefore sets
				// the genre only if the fiche gave none, and because Add then records the id, only
				// the first ObvoLio row per id sets it. Example: a fiche genre of 3 stays 3; with
				// no fiche genre, ObvoLio genres 5 then 6 give 5.
				var idCongres = x.idCongres;
				var ed = idCongresToAuteurExportData[idCongres];
				var listData = ed.listData;

				listData.IdNoticeObvoLio = x.idNoticeObvoLio;
				listData.ISNI = x.isni;
				listData.ARK = x.ark;

				//Préférence aux données calipso saisies
				if (idsCongreswithGenreFromFiche.Add(idCongres))
					listData.IdGenreCongres = x.idGenre;
				if (listData.IdsNationalite == null)
					listData.IdsNationalite = new[] { x.idNationalite }.ToList();
				// Unlike the search version, a date is replaced only when null, not when empty.
				if (listData.DateDebutNaissance == null)
					listData.DateDebutNaissance = DateUtils.Cleanup(x.dateDebut);
				if (listData.DateFinMort == null)
					listData.DateFinMort = DateUtils.Cleanup(x.dateFin);
				if (listData.IdsLangueEcriture == null)
					listData.IdsLangueEcriture = GlobalDataService.IdLanguesXmlToList(x.idLanguesEcrituteXml, true);
				if (listData.IdsLangueTraduction == null)
					listData.IdsLangueTraduction = GlobalDataService.IdLanguesXmlToList(x.idLanguesTraductionXml, true);
				// Falls back to the ObvoLio nationality code when the local pass set none. If the
				// local nationality had no Welnolia code, this pairs a local nationality list with
				// an ObvoLio code.
				if (ed.nationaliteCode == null)
				{
					string code;
					if (idLocaliteToCode.TryGetValue(x.idNationalite, out code))
						ed.nationaliteCode = code;
				}
			}

			//Suite à la vue des "IL FAUT QU'ILS SOIENT VIDES, permet de faire CollectionChanged.HasValue mais null les ...2."
			foreach (var idCongres in idsCongres)
			{
				var listData = idCongresToAuteurExportData[idCongres].listData;
				if (listData.IdsNationalite == null)
					listData.IdsNationalite = new int[0];
				if (listData.DateDebutNaissance == null) //not used in reconciliation
					listData.DateDebutNaissance = "";
				if (listData.DateFinMort == null)
					listData.DateFinMort = "";
				if (listData.IdsLangueEcriture == null)
					listData.IdsLangueEcriture = new short[0];
				if (listData.IdsLangueTraduction == null)
					listData.IdsLangueTraduction = new short[0];
			}

			// Export forms are attached for every key, and the caller's forMatiere drives the
			// subdivision filter.
			foreach (var kvp in GetExportFormes(idsCongres, forMatiere, rdc))
			{
				var idCongres = kvp.Key;
				var exportFormes = kvp.Value;
				idCongresToAuteurExportData[idCongres].exportFormes = exportFormes;
			}
		}

		#endregion
	}
}
