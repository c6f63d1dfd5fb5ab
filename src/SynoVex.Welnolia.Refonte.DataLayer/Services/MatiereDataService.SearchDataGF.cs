/*
 * Builds search data for genre/form subject authorities whose entries already exist in
 * idToMatiereSearchData. It first maps each genre/form id to its entry and copies the management
 * fields onto it. Next it loads the linked notice attributes into per-notice lookups and groups
 * both kinds of forms by genre/form id. Everything then goes to the shared filler with genre/form
 * accessors. Every id in idsMatiereGF must already be a key of the dictionary, or the lookup at
 * the start throws.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services {
   public partial class MatiereDataService : Shared.TableData.MatiereTableData {
      /// <summary>
      /// When forSearchEngine is false, only forms of the authority form type are gathered, which
      /// narrows the data handed to the shared filler.
      /// </summary>
      private static void FillMatiereSearchDataGF(Dictionary<int, MatiereSearchData> idToMatiereSearchData, int[] idsMatiereGF, bool forSearchEngine, RefonteDataContext rdc) {
         // An empty id array returns before any database query is built.
         if (idsMatiereGF.Length == 0) return;
         // The key is the genre/form id and the value is the existing search data entry. If two
         // link rows share one IdGenreForme, ToDictionary throws, so each genre/form must link to
         // at most one authority.
         var idGenreFormeToAutoriteMatiere_GF = rdc.Matiere_AutoriteGenreForme.Where(magf => idsMatiereGF.Contains(magf.IdAutorite)).ToDictionary(magf => magf.IdGenreForme, magf => idToMatiereSearchData[magf.IdAutorite]);
         var idsGenreForme = idGenreFormeToAutoriteMatiere_GF.Keys.ToArray();
         // Each genre/form row updates the entry found through its id, and that entry also stays
         // in idToMatiereSearchData.
         foreach (var mgf in rdc.Matiere_GenreForme.Where(mgf => idsGenreForme.Contains(mgf.Id))) {
            var msd = idGenreFormeToAutoriteMatiere_GF[mgf.Id];
            var nld = msd.listData;
            FillMatiereGestionData(msd, mgf);
            msd.noCalipseId = mgf.Id;
            // A genre/form counts as reconciled whenever its reconciliation timestamp is set,
            // whatever its value.
            msd.isRapproché = mgf.QuandRapprochement != null;
            nld.IdNoticeObvoLioPrevu = mgf.IdNoticeObvoLioPrevu;
            nld.IsUniquementMatière = true;
         }
         var matiere_GenreFormeNoticeObvoLio = rdc.Matiere_GenreFormeNoticeObvoLio.Where(gbnf => idsGenreForme.Contains(gbnf.IdGenreForme));
         // ToList runs one query that reads the notice columns through the navigation property, so
         // the lookups below are built in memory. Keying them by IdNotice means a notice shared by
         // two genre/forms would throw.
         var genreFormeNoticeBnFs = matiere_GenreFormeNoticeObvoLio.Select(gbnf => new { gbnf.IdGenreForme, gbnf.IdNotice, gbnf.ObvoLio_Matiere.TypeEmploiRameau, gbnf.ObvoLio_Matiere.SubGeo, gbnf.ObvoLio_Matiere.RenvoiEquivalence, gbnf.ObvoLio_Matiere.RenvoiOrientation, gbnf.ObvoLio_Matiere.ARK, gbnf.ObvoLio_Matiere.HasGenreForme }).ToList();
         var idGenreFormeToNoticeObvoLio = genreFormeNoticeBnFs.ToDictionary(item => item.IdGenreForme, item => item.IdNotice);
         // Type of use and geographic subdivision are parsed into constants once per notice, so
         // the shared filler does not parse them again.
         var noticeObvoLioToTypeEmploiRameau = genreFormeNoticeBnFs.ToDictionary(item => item.IdNotice, item => Constants.Matiere.TypeEmploi.Parse(item.TypeEmploiRameau));
         var noticeObvoLioToSubGeo = genreFormeNoticeBnFs.ToDictionary(item => item.IdNotice, item => Constants.Matiere.TypeSubGeo.Parse(item.SubGeo));
         var noticeObvoLioToHasGenreForme = genreFormeNoticeBnFs.ToDictionary(item => item.IdNotice, item => item.HasGenreForme);
         var noticeObvoLioToRenvoiEquivalence = genreFormeNoticeBnFs.ToDictionary(item => item.IdNotice, item => item.RenvoiEquivalence);
         var noticeObvoLioToRenvoiOrientation = genreFormeNoticeBnFs.ToDictionary(item => item.IdNotice, item => item.RenvoiOrientation);
         var noticeObvoLioToARK = genreFormeNoticeBnFs.ToDictionary(item => item.IdNotice, item => item.ARK);
         // Both form queries stay deferred until their ToArray calls, so the filter below is still
         // applied in the database.
         var matiere_GenreFormeFormes = rdc.Matiere_GenreFormeForme.Where(mncf => idsGenreForme.Contains(mncf.IdGenreForme));
         var obvolio_MatiereFormes = rdc.ObvoLio_MatiereForme.Where(bmf => idsGenreForme.Contains(bmf.ObvoLio_Matiere.Matiere_GenreFormeNoticeObvoLio.IdGenreForme));
         // This keeps only the authority form type on both sides, for example dropping variant
         // forms that only the search engine indexes.
         if (forSearchEngine == false) {
            matiere_GenreFormeFormes = matiere_GenreFormeFormes.Where(mncf => mncf.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
            obvolio_MatiereFormes = obvolio_MatiereFormes.Where(bmf => bmf.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
         }
         // ToArray pulls the rows before GroupBy, so grouping happens in memory. A genre/form with
         // no forms gets no key, and the shared filler must handle its absence.
         var matiere_GenreFormeFormesGrouped = matiere_GenreFormeFormes
            .Select(mncf => new { IdGenreForme = mncf.IdGenreForme, Matiere_GenreFormeForme = mncf })
            .ToArray()
            .GroupBy(x => x.IdGenreForme, x => x.Matiere_GenreFormeForme)
            .ToDictionary(mncfg => mncfg.Key, mncfg => mncfg.ToArray());
         // ObvoLio forms reach their genre/form id through the notice link, and they are grouped
         // the same way as the local forms.
         var obvolio_MatiereFormesGrouped = obvolio_MatiereFormes
            .Select(bmf => new { IdGenreForme = bmf.ObvoLio_Matiere.Matiere_GenreFormeNoticeObvoLio.IdGenreForme, ObvoLio_MatiereForme = bmf })
            .ToArray()
            .GroupBy(x => x.IdGenreForme, x => x.ObvoLio_MatiereForme)
            .ToDictionary(bmfg => bmfg.Key, bmfg => bmfg.ToArray());
         // The genre/form entity type is passed to the shared filler as the first argument. The lambdas tell it
         // how to read ids, form types, subdivision flags, normalised forms and form order from
         // genre/form rows.
         FillMatiereSearchDataCommon(Constants.Global.TypeEntite.IdMatiereGenreForme, idGenreFormeToAutoriteMatiere_GF, forSearchEngine, matiere_GenreFormeFormesGrouped, obvolio_MatiereFormesGrouped, idGenreFormeToNoticeObvoLio, noticeObvoLioToTypeEmploiRameau, noticeObvoLioToSubGeo, noticeObvoLioToHasGenreForme, noticeObvoLioToRenvoiEquivalence, noticeObvoLioToRenvoiOrientation, noticeObvoLioToARK,
            id => Constants.Matiere.GenreForme.NoCalipseMatiere(id),
            mngf => mngf.Id,
            mngf => mngf.IdTypeForme,
            mngf => mngf.ExisteSubdivision,
            mngf => mngf.GetFormeNormee(),
            mngf => mngf.SortFormes()
         );
      }
   }
}
