using System;
using System.Linq;
using Gld = SynoVex.Welnolia.Refonte.Constants.Global;
using Clc = SynoVex.Welnolia.Refonte.Constants.Collectivite;
using Dc = SynoVex.Welnolia.Refonte.DataContracts;
using DataAuteur = SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class CollectiviteDataService : CollectiviteTableData
	{
       
		internal volatile IList<Dc.IdLibelle<short>> m_BlockGestionList;

		public Dc.Collectivite.TableData GetTableData()
		{
			return new Dc.Collectivite.TableData
			{
				GenreList = this.GenreList,
				TypeQualificatifList = this.TypeQualificatifList
			};
		}

		internal CollectiviteDataService() { }

		/// <summary>
		/// Resolves one authority form per id, in order of precedence: the cache rows with IdStatut
		/// 1, then the local FN forms, then the FN forms of the linked ObvoLio records. An id found at
		/// one level is removed from idsToDo, so later levels never overwrite it. Duplicates in
		/// idsCollectivite collapse through the HashSet, and an empty input returns an empty
		/// dictionary without querying.
		/// </summary>
		public static Dictionary<int, CollectiviteFormeXml> GetFormesXml(IEnumerable<int> idsCollectivite, RefonteDataContext rdc, bool skipCache = false)
		{
      // idsToDo keeps the ids still unresolved. Each stage queries only what is left, and the
      // method returns early as soon as it is empty.
      HashSet<int> idsToDo = new HashSet<int>(idsCollectivite);
      Dictionary<int, CollectiviteFormeXml> result = new Dictionary<int, CollectiviteFormeXml>(idsToDo.Count);
      if (idsToDo.Count == 0)
      {
        return result;
      }

      // The queries get a List rather than the HashSet so that Contains can be sent to SQL as an
      // IN list. The list is rebuilt before each stage so the stage only asks for ids still
      // unresolved.
      List<int> idList = idsToDo.ToList();
      if (!skipCache)
      {
        var qCache = rdc.Cache_CollectiviteFormeAutorite.Where(ccfa => idList.Contains(ccfa.IdCollectivite) &&
                                                                        ccfa.IdStatut == (byte)Constants.Global.Statut.Actif)
                        .Select(ccfa => new {ccfa.IdCollectivite, ccfa.Code, ccfa.Forme, ccfa.Subdivision});
        foreach (var fo in qCache)
        {
          // If several cache rows match one id, the last one read wins because result[idc] is
          // overwritten.
          int idc = fo.IdCollectivite;
          idsToDo.Remove(idc);
          result[idc] = new CollectiviteFormeXml(fo.Forme, fo.Subdivision, fo.Code);
        }

        if (idsToDo.Count == 0)
        {
          return result;
        }

        idList = idsToDo.ToList();
      }

		  // Only FN rows are selected, so ordering by IdTypeForme has no effect. Ordering by
		  // descending RangForme means that when an id has several FN rows, the one with the
		  // lowest RangForme, the authority form of GetSearchFormes, is the last written and is
		  // kept.
		  var queryCollectiviteForme = rdc.Collectivite_Forme.Where(cf => idList.Contains(cf.IdCollectivite) &&
		                                                                  cf.IdTypeForme == Gld.TypeForme.IdAutorite)
		                                  .OrderBy(cf => cf.IdTypeForme).ThenByDescending(cf => cf.RangForme);

      foreach (var fo in queryCollectiviteForme.Select(cf => new {cf.IdCollectivite, cf.Forme, cf.Subdivision}))
      {
        var idc = fo.IdCollectivite;
        idsToDo.Remove(idc);
        // Local forms carry no code, so the third argument is null, unlike the cache and ObvoLio
        // stages.
        result[idc] = new CollectiviteFormeXml(fo.Forme, fo.Subdivision, null);
      }

      if (idsToDo.Count == 0)
      {
        return result;
      }

      idList = idsToDo.ToList();
      // Rows are ordered by Id, so for an id with several ObvoLio FN forms, the one with the highest
      // Id is kept.
      var queryObvoLioCollectiviteForme = rdc.ObvoLio_CollectiviteForme.Where(
                                                   bcf => idList.Contains(bcf.ObvoLio_Collectivite.Collectivite_NoticeObvoLio.IdCollectivite) &&
                                                          bcf.IdTypeForme == Gld.TypeForme.IdAutorite).OrderBy(bcf => bcf.Id);
      foreach (var fo in queryObvoLioCollectiviteForme.Select(bcf => new {bcf.ObvoLio_Collectivite.Collectivite_NoticeObvoLio.IdCollectivite, bcf.Forme, bcf.Subdivision, bcf.Code}))
      {
        var idc = fo.IdCollectivite;
        idsToDo.Remove(idc);
        result[idc] = new CollectiviteFormeXml(fo.Forme, fo.Subdivision, fo.Code);
      }

      // Ids found nowhere still get a key, with a null value. GetFormesAutorite and GetSortFormes
      // turn that null into a NoCalipse placeholder, so every requested id appears in their
      // results.
      result.EnsureKeysExist(idsToDo, id => null);
      return result;
		}

		/// <summary>
		/// If a Forme Normee exists in our tables, use it.
		/// If a Normee needs to be constructed, first look for an existing one.
		/// If nothing is found, build it.
		/// If Forme Normee is false, just return the forme nominale.
		/// </summary>
		public static Dictionary<int, string> GetFormesAutorite(IEnumerable<int> idsCollectivite, bool formeNormee, RefonteDataContext rdc, bool skipCache, bool forTitreDeForme = false)
		{
			var uniqueIds = new HashSet<int>(idsCollectivite);
			var result = new Dictionary<int, string>(uniqueIds.Count);
			if (uniqueIds.Count == 0)
			{
				return result;
			}

			foreach (var kvp in GetFormesXml(idsCollectivite, rdc, skipCache))
			{
				int idc = kvp.Key;
				if (kvp.Value == null)
				{
					result[idc] = Clc.Collectivite.NoCalipse(idc);
				}
				else if (formeNormee)
				{
					result[idc] = kvp.Value.GetFormeNormee(forTitreDeForme);
				}
				else
				{
					result[idc] = kvp.Value.FormeNominale;
				}
			}

			return result;
		}

		/// <summary>
		/// uniqueIdsCollectivite must hold no duplicates, or ToDictionary throws. Every id gets a
		/// SearchFormes even when no form exists. The local forms are read before the ObvoLio forms,
		/// and both loops share the seen set. The first FN met per id therefore sets the authority
		/// source, the composite flag and the sort forms, and a ObvoLio FN for an id that already has a
		/// local FN is recorded as FC.
		/// </summary>
		internal static Dictionary<int, SearchFormes> GetSearchFormes(int[] uniqueIdsCollectivite, bool forMatiere, RefonteDataContext rdc)
		{
			var result = uniqueIdsCollectivite.ToDictionary(id => id, id => new SearchFormes());

		  // Ordering by IdCollectivite, IdTypeForme and RangForme makes the lowest-ranked FN the
		  // first one met per id, and so the one that counts as the authority form.
		  var queryForme = rdc.Collectivite_Forme.Where(forme => uniqueIdsCollectivite.Contains(forme.IdCollectivite))
		                      .OrderBy(forme => forme.IdCollectivite).ThenBy(forme => forme.IdTypeForme).ThenBy(forme => forme.RangForme);
		  var seen = new HashSet<int>();
		  foreach (var forme in queryForme)
		  {
		    int idc = forme.IdCollectivite;
		    // The indexer cannot miss here because the query only returns ids taken from
		    // uniqueIdsCollectivite.
		    SearchFormes item = result[idc];
		    byte idTypeForme = forme.IdTypeForme;
		    //Note : Any FC forms following the first FN form, by rule are FC. In old data,
		    //there are cases where we have more than one FN form. This is a data problem.
		    if (idTypeForme == Gld.TypeForme.IdAutorite)
		    {
		      if (seen.Contains(idc))
		      {
		        idTypeForme = Gld.TypeForme.IdRejetee;
		      }
		      else
		      {
		        item.sourceFormeAutorité = Gld.Source.Welnolia;
		        item.isComposite         = forme.ExisteSubdivision;
		        item.sortFormes          = forme.SortFormes;
		        seen.Add(idc);
		      }
		    }

		    SearchFormes.Forme sf = new SearchFormes.Forme
		    {
		        idForme    = forme.Id
		      , source     = Gld.Source.Welnolia
		      , idTypeForme = idTypeForme
		      , forme      = forme.FormeNormeeIgnoreVisibility
		      , qualificatifs = null
		    };
		    item.searchFormes.Add(sf);
		  }

		  var queryObvoLioCollectiviteForme = rdc.ObvoLio_CollectiviteForme
		                                     .Where(bcf => uniqueIdsCollectivite.Contains(bcf.ObvoLio_Collectivite.Collectivite_NoticeObvoLio
		                                                                                     .IdCollectivite));
		  // Outside the subject context, ObvoLio forms with a subdivision are left out. Local forms
		  // are kept whatever their subdivision.
		  if (!forMatiere)
		  {
		    queryObvoLioCollectiviteForme = queryObvoLioCollectiviteForme.Where(bcf => !bcf.ExisteSubdivision);
		  }

		  // ObvoLio rows are grouped by IdNotice, with FN forms ahead of the others, so the first FN
		  // met for a notice is the one that can become the authority form.
		  var queryObvoLio = queryObvoLioCollectiviteForme.OrderBy(bcf => bcf.IdNotice).ThenBy(bcf => bcf.IdTypeForme).ThenBy(bcf => bcf.Id)
		                                          .Select(bcf => new
		                                           { bcf.ObvoLio_Collectivite.Collectivite_NoticeObvoLio.IdCollectivite
		                                           , ObvoLio_CollectiviteForme = bcf
		                                           }
		                                           );
		  foreach (var obj in queryObvoLio)
		  {
		    int idc = obj.IdCollectivite;
		    var cbf = obj.ObvoLio_CollectiviteForme;

		    SearchFormes item    = result[idc];
		    byte         idTypeF = cbf.IdTypeForme;
		    //Note : Any CF forms following the first CN form, by rule are CF.  In old data,
		    //there are cases where we have more than one CN form.  This is a data problem.
		    if (idTypeF == Gld.TypeForme.IdAutorite)
		    {
		      if (seen.Contains(idc))
		      {
		        idTypeF = Gld.TypeForme.IdRejetee;
		      }
		      else
		      {
		        item.sourceFormeAutorité = Gld.Source.ObvoLio;
		        item.isComposite         = cbf.ExisteSubdivision;
		        item.sortFormes          = cbf.SortFormes;
		        seen.Add(idc);
		      }
		    }

		    SearchFormes.Forme sf = new SearchFormes.Forme
		    {
		        idForme    = cbf.Id
		      , source     = Gld.Source.ObvoLio
		      , idTypeForme = idTypeF
		      , forme      = cbf.FormeNormee
		      , qualificatifs = null
		    };
		    item.searchFormes.Add(sf);
		  }

		  return result;
		}

		public static Dictionary<int, IList<string>> GetSortFormes(IEnumerable<int> idsCollectivite, RefonteDataContext rdc, bool skipCache, bool forTitreDeForme = false)
		{
			var uniqueIds = new HashSet<int>(idsCollectivite);
			var result = new Dictionary<int, IList<string>>(uniqueIds.Count);
			if (uniqueIds.Count == 0)
			{
				return result;
			}

			foreach (var kvp in GetFormesXml(idsCollectivite, rdc, skipCache))
			{
				int idc = kvp.Key;
				if (kvp.Value == null)
				{
					result[idc] = new[] { Clc.Collectivite.NoCalipse(idc) };
				}
				else
				{
					result[idc] = kvp.Value.GetSortFormes(forTitreDeForme);
				}
			}

			return result;
		}

		/// <summary>
		/// Fills each AuteurSearchData in place, in stages: fixed identifiers, then record and
		/// audit fields, then the local record sheet. The ObvoLio record fills only what the sheet left
		/// empty. Any field still missing is then given an empty default, and finally the forms are
		/// added. Reordering these stages changes which source wins.
		/// </summary>
		internal static void FillAuteurSearchData(Dictionary<int, AuteurSearchData> idCollectiviteToAuteurSearchData, bool forSearchEngine, RefonteDataContext rdc)
		{
			
			foreach (var kvp in idCollectiviteToAuteurSearchData)
			{
				int                      idc  = kvp.Key;
				DataAuteur.AuteurListData2 adsd = kvp.Value.listData;
				adsd.IdCollectivite = idc;
				adsd.NoCalipse      = Clc.Collectivite.NoCalipseAuteur(idc);
			}

			int[] idsCollectivite = idCollectiviteToAuteurSearchData.Keys.ToArray();

			var collectivites = rdc.Collectivite_Collectivite.Where(cc => idsCollectivite.Contains(cc.Id));
			foreach (var cc in collectivites)
			{
				int                           idc  = cc.Id;
				AuteurSearchData              asd  = idCollectiviteToAuteurSearchData[idc];
				DataAuteur.AuteurListData2      adsd = asd.listData;
				// Any non-null QuandRapprochement counts as Rapproche. Only its presence is used.
				adsd.IdRapprochement = (cc.QuandRapprochement == null ? Gld.Rapprochement.IdNonRapproche : Gld.Rapprochement.IdRapproche);
				adsd.IdNoticeObvoLioPrevu              = cc.IdNoticeObvoLioPrevu;

				asd.quandCreation        = cc.QuandCreation;
				asd.idUtilisateurCreation       = cc.IdUtilisateurCreation;
				asd.quandMiseAJour       = cc.QuandMiseAJour;
				asd.idUtilisateurMiseAJour      = cc.IdUtilisateurMiseAJour;

				adsd.IdEtat                   = cc.IdEtat;
				adsd.IdStatut                 = cc.IdStatut;
				adsd.IdSource                 = cc.IdSource;
				adsd.NiveauLiaisonObvoLio         = (Refonte.Constants.Global.NiveauLiaisonObvoLio) cc.NiveauLiaisonObvoLio;
				adsd.IdFournisseur            = cc.IdFournisseur.Value;
			}

			var fiches = rdc.Collectivite_Fiche.Where(cf => idsCollectivite.Contains(cf.IdCollectivite));
			foreach (var cf in fiches)
			{
				int                  idc     = cf.IdCollectivite;
				DataAuteur.AuteurListData2 adsd    = idCollectiviteToAuteurSearchData[idc].listData;
				adsd.IdGenreCollectivite = cf.IdGenre;
				if (cf.IdNationalite != null)
				{
					// An IdNationalite2 of 0 means there is no second nationality, so the array
					// has one or two entries.
					adsd.IdsNationalite = (cf.IdNationalite2 == 0) ? new[] { cf.IdNationalite.Value } : new[] { cf.IdNationalite.Value, cf.IdNationalite2};
				}
				adsd.DateDebutNaissance = cf.DateDebut.Cleanup();
				adsd.DateFinMort    = cf.DateFin.Cleanup();
				adsd.IdsLangueEcriture    = GlobalDataService.IdLanguesXmlToList(cf.IdLanguesEcriture, false);
				adsd.IdsLangueTraduction  = GlobalDataService.IdLanguesXmlToList(cf.IdLanguesTraduction, false);
			}

			// This block only fills gaps. A value already set from the local sheet is kept, and
			// the dates count as missing when they are null or empty.
			var obvolioCollectivites = rdc.ObvoLio_Collectivite.Where(bc => idsCollectivite.Contains(bc.Collectivite_NoticeObvoLio.IdCollectivite));
			{
				foreach (var obj in obvolioCollectivites.Select(bc => new {bc.Collectivite_NoticeObvoLio.IdCollectivite, bc}))
				{
					int             idc = obj.IdCollectivite;
					var             bc  = obj.bc;
					DataAuteur.AuteurListData2 adsd       = idCollectiviteToAuteurSearchData[idc].listData;
					adsd.IdNoticeObvoLio        = bc.IdNotice;
					adsd.ISNI               = bc.ISNI;
					adsd.ARK                = bc.ARK;
					if (adsd.IdGenreCollectivite == null)
					{
						adsd.IdGenreCollectivite = bc.IdGenre;
					}
					if (adsd.IdsNationalite == null)
					{
						// The ObvoLio record gives at most one nationality.
						adsd.IdsNationalite = new[] { bc.IdNationalite };
					}
					if (String.IsNullOrEmpty(adsd.DateDebutNaissance))
					{
						adsd.DateDebutNaissance = bc.DateDebut.Cleanup();
					}
					if (String.IsNullOrEmpty(adsd.DateFinMort))
					{
						adsd.DateFinMort = bc.DateFin.Cleanup();
					}
					if (adsd.IdsLangueEcriture == null)
					{
						adsd.IdsLangueEcriture = GlobalDataService.IdLanguesXmlToList(bc.IdLanguesEcriture, true);
					}
					if (adsd.IdsLangueTraduction == null)
					{
						adsd.IdsLangueTraduction = GlobalDataService.IdLanguesXmlToList(bc.IdLanguesTraduction, true);
					}
				}
				// From here on, every entry has non-null nationality, date and language fields,
				// even for ids with no sheet and no ObvoLio record. A missing genre becomes 0.
				foreach (int idc in idsCollectivite)
				{
					DataAuteur.AuteurListData2 adsd = idCollectiviteToAuteurSearchData[idc].listData;
					if (adsd.IdGenreCollectivite == null)
					{
						adsd.IdGenreCollectivite = 0;
					}
					if (adsd.IdsNationalite == null)
					{
						adsd.IdsNationalite = new int[] { };
					}
					if (adsd.DateDebutNaissance == null)
					{
						adsd.DateDebutNaissance = "";
					}
					if (adsd.DateFinMort == null)
					{
						adsd.DateFinMort = "";
					}
					if (adsd.IdsLangueEcriture == null)
					{
						adsd.IdsLangueEcriture = new short[] { };
					}
					if (adsd.IdsLangueTraduction == null)
					{
						adsd.IdsLangueTraduction = new short[] { };
					}
				}

				// The search engine gets the full form list, including ObvoLio forms with a
				// subdivision because forMatiere is passed as true. Other callers get only the
				// authority form as a string, read through the cache.
				if (forSearchEngine)
				{
					foreach (var kvp in GetSearchFormes(idsCollectivite, true, rdc))
					{
						int         idc  = kvp.Key;
						SearchFormes sf  = kvp.Value;
						idCollectiviteToAuteurSearchData[idc].searchFormes = sf;
					}
				}
				else
				{
					foreach (var kvp in GetFormesAutorite(idsCollectivite, true, rdc, false, false))
					{
						int    idc = kvp.Key;
						string ma  = kvp.Value;
						idCollectiviteToAuteurSearchData[idc].listData.ListForme = ma;
					}
				}
			}
		}

		/// <summary>
		/// This works like GetSearchFormes, with the same ordering and the same rule for demoting
		/// FN to FC through the shared seen set, but it builds export entries.
		/// uniqueIdsCollectivite must be distinct for ToDictionary.
		/// </summary>
		internal static Dictionary<int, ExportFormes> GetExportFormes(int[] uniqueIdsCollectivite, bool forMatiere, RefonteDataContext rdc)
		{
			var result = uniqueIdsCollectivite.ToDictionary(id => id, id => new ExportFormes());

		  var queryForme = rdc.Collectivite_Forme.Where(forme => uniqueIdsCollectivite.Contains(forme.IdCollectivite))
		                      .OrderBy(forme => forme.IdCollectivite).ThenBy(forme => forme.IdTypeForme).ThenBy(forme => forme.RangForme);
		  var seen = new HashSet<int>();
		  foreach (var forme in queryForme)
		  {
		    int          idc  = forme.IdCollectivite;
		    ExportFormes item = result[idc];
		    byte         idTypeF = forme.IdTypeForme;
		    //Note : Any CF forms following the first CN form, by rule are CF.  In old data,
		    //there are cases where we have more than one CN form.  This is a data problem.
		    if (idTypeF == Gld.TypeForme.IdAutorite)
		    {
		      if (seen.Contains(idc))
		      {
		        idTypeF = Gld.TypeForme.IdRejetee;
		      }
		      else
		      {
		        seen.Add(idc);
		      }
		    }

		    ExportFormes.Forme ef = new ExportFormes.Forme
		    {
		        idForme        = forme.Id
		      , idTypeForme    = idTypeF
		      , formeNormee    = forme.FormeNormee
		      , formeNormeeLight = forme.FormeNormee
		      , formeNormeeTete  = forme.FormeNormeeTete
		      , forme          = forme.Forme
		      , subdivision    = forme.Subdivision
		    };
		    item.exportFormes.Add(ef);
		  }

		  var queryObvoLioCollectiviteForme = rdc.ObvoLio_CollectiviteForme
		                                     .Where(bcf => uniqueIdsCollectivite.Contains(bcf.ObvoLio_Collectivite.Collectivite_NoticeObvoLio
		                                                                                     .IdCollectivite));
		  if (!forMatiere)
		  {
		    queryObvoLioCollectiviteForme = queryObvoLioCollectiviteForme.Where(bcf => !bcf.ExisteSubdivision);
		  }

		  var queryObvoLio = queryObvoLioCollectiviteForme.OrderBy(bcf => bcf.IdNotice).ThenBy(bcf => bcf.IdTypeForme).ThenBy(bcf => bcf.Id)
		                                          .Select(bcf => new
		                                           { bcf.ObvoLio_Collectivite.Collectivite_NoticeObvoLio.IdCollectivite
		                                           , ObvoLio_CollectiviteForme = bcf
		                                           }
		                                           );
		  foreach (var obj in queryObvoLio)
		  {
		    int idc = obj.IdCollectivite;
		    var cbf = obj.ObvoLio_CollectiviteForme;

		    ExportFormes item    = result[idc];
		    byte         idTypeF = cbf.IdTypeForme;
		    //Note : Any CF forms following the first CN form, by rule are CF.  In old data,
		    //there are cases where we have more than one CN form.  This is a data problem.
		    if (idTypeF == Gld.TypeForme.IdAutorite)
		    {
		      if (seen.Contains(idc))
		      {
		        idTypeF = Gld.TypeForme.IdRejetee;
		      }
		      else
		      {
		        seen.Add(idc);
		      }
		    }

		    ExportFormes.Forme ef = new ExportFormes.Forme
		    {
		        idForme        = cbf.Id
		      , idTypeForme    = idTypeF
		      , formeNormee    = cbf.FormeNormee
		      , formeNormeeLight = cbf.FormeNormee
		      , formeNormeeTete  = cbf.FormeNormeeTete
		      , forme          = cbf.Forme
		      , subdivision    = cbf.Subdivision
		      , obvolioCode        = cbf.Code
		    };
		    item.exportFormes.Add(ef);
		  }

		  return result;
		}


		/// <summary>
		/// This is the export counterpart of FillAuteurSearchData. The sheet wins over the ObvoLio
		/// record for each field, and it also resolves nationality codes and adds the notes,
		/// comment, source and address fields. A missing genre gets no default here.
		/// </summary>
		public static void FillAuteurExportData(Dictionary<int, AuteurExportData> idCollectiviteToAuteurExportData, bool forMatiere, RefonteDataContext rdc)
		{
			
			foreach (KeyValuePair<int, AuteurExportData> kvp in idCollectiviteToAuteurExportData)
			{
				int                      idc  = kvp.Key;
				AuteurExportData         aed  = kvp.Value;
				DataAuteur.AuteurListData2 adsd = aed.listData;
				adsd.IdCollectivite = idc;
			}

			int[] idsCollectivite = idCollectiviteToAuteurExportData.Keys.ToArray();

			// The nationality ids from both sources are gathered first, so all their codes can be
			// fetched in one query. Union also removes duplicates before they are passed to
			// Contains.
			var nationalitesFiche = rdc.Collectivite_Fiche.Where(cf => idsCollectivite.Contains(cf.IdCollectivite) && cf.IdNationalite != null).Select(cf => cf.IdNationalite.Value);
			var nationalitesObvoLio = rdc.ObvoLio_Collectivite.Where(cf => idsCollectivite.Contains(cf.Collectivite_NoticeObvoLio.IdCollectivite)).Select(cf => cf.IdNationalite);
			var nationalites2Fiche = rdc.Collectivite_Fiche.Where(cf => idsCollectivite.Contains(cf.IdCollectivite) && cf.IdNationalite2 != 0).Select(cf => cf.IdNationalite2);
			int[] idsNationalite = nationalitesFiche.Union(nationalitesObvoLio).Union(nationalites2Fiche).ToArray();
			// Only codes with IdNormalisation 0 are kept. A nationality with no such code gets no
			// code, and is not an error.
			var codesLocalite = rdc.Global_CodeLocalite.Where(glc => idsNationalite.Contains(glc.IdLocalite) && glc.IdNormalisation == Constants.Global.Normalisation.IdWelnolia);
			var dNationalite = codesLocalite.Select(glc => new {glc.IdLocalite, glc.Code}).ToDictionary(g => g.IdLocalite, g => g.Code);
			// seenGenre holds the ids whose sheet gave a genre. This lets the ObvoLio loop tell a
			// genre that was never set apart from one that was set.
			HashSet<int> seenGenre = new HashSet<int>();
			foreach (var cc in rdc.Collectivite_Collectivite.Where(cc => idsCollectivite.Contains(cc.Id)))
			{
				int                           idc  = cc.Id;
				AuteurExportData              aed  = idCollectiviteToAuteurExportData[idc];
				DataAuteur.AuteurListData2      adsd = aed.listData;
				adsd.IdRapprochement = (cc.QuandRapprochement == null ? Gld.Rapprochement.IdNonRapproche : Gld.Rapprochement.IdRapproche);
				
				aed.quandCreation        = cc.QuandCreation;
				aed.idUtilisateurCreation       = cc.IdUtilisateurCreation;
				aed.quandMiseAJour       = cc.QuandMiseAJour;
				aed.idUtilisateurMiseAJour      = cc.IdUtilisateurMiseAJour;
				
				adsd.IdEtat                   = cc.IdEtat;
				adsd.IdStatut                 = cc.IdStatut;
				adsd.IdSource                 = cc.IdSource;
				adsd.NiveauLiaisonObvoLio         = (Refonte.Constants.Global.NiveauLiaisonObvoLio) cc.NiveauLiaisonObvoLio;
				adsd.IdFournisseur            = cc.IdFournisseur.Value;
				
				// Ingres_au_cnonotice is copied only when present, so the field keeps its prior
				// value otherwise.
				if (cc.Ingres_au_cnonotice != null)
				{
					aed.Ingres_au_cnonotice = cc.Ingres_au_cnonotice.Value;
				}
			}

			var query = rdc.Collectivite_Fiche.Where(cf => idsCollectivite.Contains(cf.IdCollectivite));
			foreach (var cf in query)
			{
				int                  idc     = cf.IdCollectivite;
				AuteurExportData     aed     = idCollectiviteToAuteurExportData[idc];
				DataAuteur.AuteurListData2 adsd    = aed.listData;

				if (cf.IdGenre.HasValue)
				{
					seenGenre.Add(idc);
					adsd.IdGenreCollectivite = cf.IdGenre.Value;
				}
				if (cf.IdNationalite != null)
				{
					adsd.IdsNationalite = (cf.IdNationalite2 == 0) ? new[] { cf.IdNationalite.Value } : new[] { cf.IdNationalite.Value, cf.IdNationalite2};
				}
				adsd.DateDebutNaissance = cf.DateDebut.Cleanup();
				adsd.DateFinMort          = cf.DateFin.Cleanup();
				adsd.IdsLangueEcriture    = GlobalDataService.IdLanguesXmlToList(cf.IdLanguesEcriture, false);
				adsd.IdsLangueTraduction  = GlobalDataService.IdLanguesXmlToList(cf.IdLanguesTraduction, false);
				
				aed.noteNationalite        = cf.NoteNationalite;
				aed.commentaire            = cf.Commentaire;
				aed.source                 = cf.Source;
				
				aed.adresse                = cf.Adresse;
				// A code is set only when the nationality has an entry in dNationalite.
				// nationaliteCode can therefore stay null even when IdNationalite is set, and the
				// ObvoLio loop below then tries its own nationality.
				if (cf.IdNationalite.HasValue)
				{
					if (dNationalite.ContainsKey(cf.IdNationalite.Value))
					{
						aed.nationaliteCode    = dNationalite[cf.IdNationalite.Value];
					}
				}
				if (cf.IdNationalite2 != 0 && dNationalite.ContainsKey(cf.IdNationalite2))
				{
					aed.nationaliteCode2           = dNationalite[cf.IdNationalite2];
				}
			}

			var obvolioCollectivites = rdc.ObvoLio_Collectivite.Where(bc => idsCollectivite.Contains(bc.Collectivite_NoticeObvoLio.IdCollectivite));
			foreach (var obj in obvolioCollectivites.Select(bc => new {bc.Collectivite_NoticeObvoLio.IdCollectivite, bc}))
			{
				int                  idc = obj.IdCollectivite;
				ObvoLio_Collectivite bc  = obj.bc;
				AuteurExportData aed     = idCollectiviteToAuteurExportData[idc];
				DataAuteur.AuteurListData2 adsd    = aed.listData;
				adsd.IdNoticeObvoLio        = bc.IdNotice;
				adsd.ISNI               = bc.ISNI;
				adsd.ARK                = bc.ARK;
				// HashSet.Add returns false when the id is already there. The ObvoLio genre is
				// therefore taken only when the sheet gave none, and at most once per id.
				if (seenGenre.Add(idc))
				{
					adsd.IdGenreCollectivite = bc.IdGenre;
				}
				if (adsd.IdsNationalite == null)
				{
					adsd.IdsNationalite = new[] { bc.IdNationalite };
				}
				if (String.IsNullOrEmpty(adsd.DateDebutNaissance))
				{
					adsd.DateDebutNaissance = bc.DateDebut.Cleanup();
				}
				if (String.IsNullOrEmpty(adsd.DateFinMort))
				{
					adsd.DateFinMort = bc.DateFin.Cleanup();
				}
				if (adsd.IdsLangueEcriture == null)
				{
					adsd.IdsLangueEcriture = GlobalDataService.IdLanguesXmlToList(bc.IdLanguesEcriture, true);
				}
				if (adsd.IdsLangueTraduction == null)
				{
					adsd.IdsLangueTraduction = GlobalDataService.IdLanguesXmlToList(bc.IdLanguesTraduction, true);
				}
				// The ObvoLio nationality code fills only the first code. nationaliteCode2 comes from
				// the sheet alone.
				if (aed.nationaliteCode == null)
				{
					if (dNationalite.ContainsKey(bc.IdNationalite))
					{
						aed.nationaliteCode    = dNationalite[bc.IdNationalite];
					}
				}
			}
			// Same defaults as in the search path, so export consumers never see null arrays or
			// null dates.
			foreach (int idc in idsCollectivite)
			{
				DataAuteur.AuteurListData2 adsd = idCollectiviteToAuteurExportData[idc].listData;
				if (adsd.IdsNationalite == null)
				{
					adsd.IdsNationalite = new int[] { };
				}
				if (adsd.DateDebutNaissance == null)
				{
					adsd.DateDebutNaissance = "";
				}
				if (adsd.DateFinMort == null)
				{
					adsd.DateFinMort = "";
				}
				if (adsd.IdsLangueEcriture == null)
				{
					adsd.IdsLangueEcriture = new short[] { };
				}
				if (adsd.IdsLangueTraduction == null)
				{
					adsd.IdsLangueTraduction = new short[] { };
				}
			}

			// forMatiere is passed through here, unlike the search path, so ObvoLio forms with a
			// subdivision are exported only when it is true.
			foreach (var kvp in GetExportFormes(idsCollectivite, forMatiere, rdc))
			{
				int         idc = kvp.Key;
				ExportFormes ef  = kvp.Value;
				idCollectiviteToAuteurExportData[idc].exportFormes = ef;
			}
		}
	}
}
