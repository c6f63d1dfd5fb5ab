/*
 * Fills the search data of geographic subject entries from the database, changing the caller's
 * entries in place. The caller's authority ids are first mapped to geographic ids through the
 * authority link table, and every later query and lookup is keyed by those geographic ids. Each
 * geographic row sets identity and linking fields on its entry, notice attributes are read once
 * into per-notice dictionaries, and form rows from two tables are grouped per geographic id.
 * Everything is then passed to FillMatiereSearchDataCommon, together with lambdas that read form
 * rows.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using MatiereSearchData = SynoVex.Welnolia.Refonte.DataLayer.Data.MatiereSearchData;


namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {
        #region Data layer operations
        #region Search Engine

        #region Begin FillMatiereSearchData's subroutines ...

		
		#region Geographique
		/// <summary>
		/// Changes the entries of idToMatiereSearchData instead of returning data. Every id in
		/// idsMatiereGEO must be a key of that dictionary, because the lookup below uses its
		/// indexer. When forSearchEngine is false, only authority-type forms are loaded.
		/// </summary>
		private static void FillMatiereSearchDataGEO(Dictionary<int, MatiereSearchData> idToMatiereSearchData, int[] idsMatiereGEO, bool forSearchEngine, RefonteDataContext rdc)
		{
			#region Do nothing if there are no GEO Matieres ...
			// The method returns at once, so no query runs for an empty array.
			if (idsMatiereGEO.Length == 0)
			{
				return;
			}
			#endregion

			#region Retrieve Matiere_Geographique instances from BD ...
			// Re-keys entries from authority id to geographic id. For example, with idsMatiereGEO
			// = [5] and a link row (IdAutorite 5, IdGeographique 12), the result is {12 → entry of
			// 5}. ToDictionary throws if two link rows share a geographic id.
			var idGeographiqueToMatiereSearchData = rdc.Matiere_AutoriteGeographique.Where(mag => idsMatiereGEO.Contains(mag.IdAutorite)).ToDictionary(
				mag => mag.IdGeographique,
				mag => idToMatiereSearchData[mag.IdAutorite]);
			// The keys are copied into an array so that each later Contains filter gets a fixed
			// list of ids.
			int[] idsGeographique = idGeographiqueToMatiereSearchData.Keys.ToArray();

            foreach (Matiere_Geographique matiereGeographique in rdc.Matiere_Geographique.Where(mg => idsGeographique.Contains(mg.Id)))
            {
                MatiereSearchData matiereSearchData = idGeographiqueToMatiereSearchData[matiereGeographique.Id];
                MatiereListData matiereData = matiereSearchData.listData;


                // FillMatiereGestionData is called before the fields below are set on the same
                // entry.
                FillMatiereGestionData(matiereSearchData, matiereGeographique);

                // noCalipseId holds the geographic id, not the authority id that keys the caller's
                // dictionary. isRapproché is true only when QuandRapprochement has a value.
                matiereSearchData.noCalipseId = matiereGeographique.Id;
                matiereSearchData.isRapproché = matiereGeographique.QuandRapprochement.HasValue;

                matiereData.IdNoticeObvoLioPrevu = matiereGeographique.IdNoticeObvoLioPrevu;
                matiereData.IsUniquementMatière = true;
            }
			#endregion

			#region Retrieve Matiere_GeographiqueNoticeObvoLio
			// The projection reads only the notice columns it needs, so whole ObvoLio_Matiere rows are
			// never loaded.
			var queryMatiere_GeographiqueNoticeObvoLio = rdc.Matiere_GeographiqueNoticeObvoLio.Where(gbnf => idsGeographique.Contains(gbnf.IdGeographique));
			var queryMatiere_GeographiqueNoticeObvoLioOptim =
				from gbnf in queryMatiere_GeographiqueNoticeObvoLio
				select new
				{
					gbnf.IdGeographique,
					gbnf.IdNotice,
					gbnf.ObvoLio_Matiere.TypeEmploiRameau,
					gbnf.ObvoLio_Matiere.SubGeo,
					gbnf.ObvoLio_Matiere.RenvoiEquivalence,
					gbnf.ObvoLio_Matiere.RenvoiOrientation,
					gbnf.ObvoLio_Matiere.ARK,
					gbnf.ObvoLio_Matiere.HasGenreForme
				};
			var matiere_GeographiqueNoticeObvoLio = queryMatiere_GeographiqueNoticeObvoLioOptim.ToList();
			// The first dictionary maps a geographic id to its notice, and the others key notice
			// attributes by IdNotice. ToDictionary throws if a geographic id or a notice id
			// appears on two rows. TypeEmploiRameau and SubGeo are parsed here, once per notice.
			var idGeographiqueToIdNotice = matiere_GeographiqueNoticeObvoLio.ToDictionary(item => item.IdGeographique, item => item.IdNotice);
			var idNoticeToTypeEmploiRameau = matiere_GeographiqueNoticeObvoLio.ToDictionary(item => item.IdNotice, item => TypeEmploi.Parse(item.TypeEmploiRameau));
			var idNoticeToSubGeo = matiere_GeographiqueNoticeObvoLio.ToDictionary(item => item.IdNotice, item => TypeSubGeo.Parse(item.SubGeo));
			var idNoticeToHasGenreForme = matiere_GeographiqueNoticeObvoLio.ToDictionary(item => item.IdNotice, item => item.HasGenreForme);
			var idNoticeToRenvoiEquivalence = matiere_GeographiqueNoticeObvoLio.ToDictionary(item => item.IdNotice, item => item.RenvoiEquivalence);
			var idNoticeToRenvoiOrientation = matiere_GeographiqueNoticeObvoLio.ToDictionary(item => item.IdNotice, item => item.RenvoiOrientation);
			var idNoticeToArk = matiere_GeographiqueNoticeObvoLio.ToDictionary(item => item.IdNotice, item => item.ARK);
			#endregion

			#region Retrieve Matiere_GeographiqueForme
			var queryMatiere_GeographiqueForme = rdc.Matiere_GeographiqueForme.Where(mgf => idsGeographique.Contains(mgf.IdGeographique));
			// Notice forms are reached through their notice's link to a geographic id, so both
			// form queries are filtered by the same set of ids.
			var queryObvoLio_MatiereForme = rdc.ObvoLio_MatiereForme.Where(bmf => idsGeographique.Contains(bmf.ObvoLio_Matiere.Matiere_GeographiqueNoticeObvoLio.IdGeographique));
			// Outside the search engine, both queries keep only forms whose type is the authority
			// form type.
			if (!forSearchEngine)
			{
				queryMatiere_GeographiqueForme = queryMatiere_GeographiqueForme.Where(mgf => mgf.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
				queryObvoLio_MatiereForme = queryObvoLio_MatiereForme.Where(bmf => bmf.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
			}
			// Each form is paired with its geographic id in the query. ToArray then runs the
			// query, so the grouping below happens in memory.
			var matiere_GeographiqueForme = (
				from mgf in queryMatiere_GeographiqueForme
				select new { IdGeographique = mgf.IdGeographique, Matiere_GeographiqueForme = mgf }).ToArray();
			var obvoLio_MatiereForme = (
				from bmf in queryObvoLio_MatiereForme
				select new { IdGeographique = bmf.ObvoLio_Matiere.Matiere_GeographiqueNoticeObvoLio.IdGeographique, ObvoLio_MatiereForme = bmf }).ToArray();
			#region Group Matiere_GeographiqueForme by Matiere_Geographique
			// GroupBy creates keys only for geographic ids that have at least one form, so ids
			// without forms are absent from this dictionary.
			var idGeographiqueToFormes = matiere_GeographiqueForme.GroupBy(x => x.IdGeographique, x => x.Matiere_GeographiqueForme).ToDictionary(
				mgfg => mgfg.Key,
				mgfg => mgfg.ToArray());
			#endregion
			#region Group ObvoLio_MatiereForme by Matiere_Geographique
			// Notice forms are grouped the same way, so a geographic id with no notice forms has
			// no key here.
			var idGeographiqueToObvoLioFormes = obvoLio_MatiereForme.GroupBy(x => x.IdGeographique, x => x.ObvoLio_MatiereForme).ToDictionary(
				bmfg => bmfg.Key,
				bmfg => bmfg.ToArray());
			#endregion
			#endregion

			#region Execute algorithm
			// The geographic entity type is passed through unchanged to
			// FillMatiereSearchDataCommon; the lambdas tell that shared routine how to read ids,
			// form types, subdivisions, normalized forms and sort order from a
			// Matiere_GeographiqueForme.
			FillMatiereSearchDataCommon(
				Constants.Global.TypeEntite.IdMatiereGeo,
				idGeographiqueToMatiereSearchData,
				forSearchEngine,
				idGeographiqueToFormes,
				idGeographiqueToObvoLioFormes,
				idGeographiqueToIdNotice,
				idNoticeToTypeEmploiRameau,
				idNoticeToSubGeo,
				idNoticeToHasGenreForme,
				idNoticeToRenvoiEquivalence,
				idNoticeToRenvoiOrientation,
				idNoticeToArk,
				id => Geographique.NoCalipseMatiere(id),
				mgf => mgf.Id,
				mgf => mgf.IdTypeForme,
				mgf => mgf.ExisteSubdivision,
				mgf => mgf.GetFormeNormee(),
				mgf => mgf.SortFormes());
			#endregion
		}
		#endregion

        #endregion

        #endregion

        #endregion
    }
}
