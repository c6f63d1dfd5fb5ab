/*
 * Adds series-based export details to existing subject export records, keyed by authority id. It
 * maps each authority id to its linked series, then loads for those series the linked notice id
 * and ARK, the series' own forms and the forms of the linked title. Both form sets are grouped by
 * series id in memory. Each series' record then gets its notice fields, its series id and a new
 * list of forms. The records in the passed dictionary are changed in place; nothing is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class MatiereDataService : MatiereTableData
	{
		/// <summary>
		/// Every id in idsMatiereSER that has a series link must be a key of idToMatiereExportData,
		/// since the lookup below indexes it directly.
		/// </summary>
		private static void FillMatiereExportDataSER(Dictionary<int, MatiereExportData> idToMatiereExportData, int[] idsMatiereSER, RefonteDataContext rdc)
		{
			// An empty id array skips all database queries.
			if (idsMatiereSER.Length == 0)
				return;

			// ToDictionary needs a distinct IdSerie per row, so each series may link to only one
			// of the given authorities.
			Dictionary<int, MatiereExportData> seriesIdToMatiereExportData = (
				from mas in rdc.Matiere_AutoriteSerie
				where idsMatiereSER.Contains(mas.IdAutorite)
				select new { mas.IdSerie, mas.IdAutorite })
				.ToDictionary(x => x.IdSerie, x => idToMatiereExportData[x.IdAutorite]);

			int[] idsSerie = seriesIdToMatiereExportData.Keys.ToArray();
			// These queries are deferred and run only when enumerated further down.
			var noticesObvoLio =
				from gbnf in rdc.Matiere_SerieNoticeObvoLio
				where idsSerie.Contains(gbnf.IdSerie)
				select new { gbnf.IdSerie, gbnf.IdNotice, gbnf.ObvoLio_Titre.ARK };

			var andFormesGenreSousGenreDId =
				from mgf in rdc.Matiere_SerieForme
				where idsSerie.Contains(mgf.IdSerie)
				select mgf;
			// Title forms are found through the title's series-notice link, not through a direct
			// series column.
			var andFormesTeteDId =
				from bmf in rdc.ObvoLio_TitreForme
				where idsSerie.Contains(bmf.ObvoLio_Titre.Matiere_SerieNoticeObvoLio.IdSerie)
				select bmf;

			// Keyed by series, so each series may have at most one linked notice row.
			Dictionary<int, Tuple<string, string>> seriesIdToArks = noticesObvoLio.ToDictionary(item => item.IdSerie, item => Tuple.Create(item.IdNotice, item.ARK));

			// Projecting IdSerie here keeps each form paired with its series id once the rows are
			// in memory.
			var andFormesGenreSousGenreDIdD = andFormesGenreSousGenreDId.Select(mgf => new { mgf.IdSerie, Matiere_SerieForme = mgf }).ToArray();  // à cause de la requête
			var andFormesTeteDIdD = andFormesTeteDId.Select(bmf => new { bmf.ObvoLio_Titre.Matiere_SerieNoticeObvoLio.IdSerie, ObvoLio_TitreForme = bmf }).ToArray();  // à cause de la requête

            // Grouping the materialized arrays yields one form array per series id.
            var seriesIdToAndFormes = (
                from x in andFormesGenreSousGenreDIdD
                group x.Matiere_SerieForme by x.IdSerie into mgfg
                select new { key = mgfg.Key, item = mgfg.ToArray() })
                .ToDictionary(x => x.key, x => x.item);
            Dictionary<int, ObvoLio_TitreForme[]> seriesIdToObvoLioFormes = (
                from x in andFormesTeteDIdD
                group x.ObvoLio_TitreForme by x.IdSerie into bmfg
                select new { key = bmfg.Key, item = bmfg.ToArray() })
                .ToDictionary(x => x.key, x => x.item);

            // Each series is handled once, and it writes into the export record of the authority
            // it was mapped to.
            foreach (var pair in seriesIdToMatiereExportData)
            {
                int idSerie = pair.Key;
                MatiereExportData matiereExportData = pair.Value;

                var matiereListData = matiereExportData.listData;
                matiereExportData.IdSerie = idSerie;

                Tuple<string, string> ark;
                // With no linked notice, the record keeps its current IdNoticeObvoLio and ARK
                // values.
                if (seriesIdToArks.TryGetValue(idSerie, out ark))
                {
                    matiereListData.IdNoticeObvoLio = ark.Item1;
                    matiereListData.ARK = ark.Item2;
                }
                // A series with no forms of one kind is handled by the null checks below.
                var andFormesGenreSousGenreDIdDOfSerie = seriesIdToAndFormes.ItemOrDefault(idSerie);
                ObvoLio_TitreForme[] obvolioFormesTeteDIdDOfSerie = seriesIdToObvoLioFormes.ItemOrDefault(idSerie);

                // hasForme is shared by both loops, so only the first authority-type form stays an
                // authority. Series forms are checked first. Example: two authority-type series
                // forms followed by one authority-type title form keep the type only on the first;
                // the other two become rejected.
                bool hasForme = false;
                var exportFormes = new ExportFormes();
                if (andFormesGenreSousGenreDIdDOfSerie != null)
                    foreach (var x in andFormesGenreSousGenreDIdDOfSerie)
                    {
                        byte idTypeForme = x.IdTypeForme;
                        if (idTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            if (hasForme)
                                idTypeForme = Constants.Global.TypeForme.IdRejetee;
                            else
                                hasForme = true;
                        }
                        var newForme = new ExportFormes.Forme
                        {
                            idForme = x.Id,
                            idTypeForme = idTypeForme,
                            formeNormee = x.GetFormeNormee(),
                            formeNormeeLight = x.GetFormeNormee(),
                            formeNormeeTete = x.GetFormeNormeeTete(),
                            forme = x.Forme,
                            subdivision = x.Subdivision
                        };
                        exportFormes.exportFormes.Add(newForme);
                    }

                if (obvolioFormesTeteDIdDOfSerie != null)
                    foreach (var obvolioTitreForme in obvolioFormesTeteDIdDOfSerie)
                    {
                        byte idTypeForme = obvolioTitreForme.IdTypeForme;
                        if (idTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            if (hasForme)
                                idTypeForme = Constants.Global.TypeForme.IdRejetee;
                            else
                                hasForme = true;
                        }
                        // The full normalized form includes the subdivision.
                        var obvolioFormeNormeeComplete = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(obvolioTitreForme.Code, obvolioTitreForme.Forme, obvolioTitreForme.Subdivision, false, null, false);
                        // The same call with a null subdivision gives the head form without the
                        // subdivision.
                        var obvolioFormeNormeeSansSubdivision = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(obvolioTitreForme.Code, obvolioTitreForme.Forme, null, false, null, false);
                        var newForme = new ExportFormes.Forme
                        {
                            idForme = obvolioTitreForme.Id,
                            idTypeForme = idTypeForme,
                            formeNormee = obvolioFormeNormeeComplete,
                            formeNormeeLight = obvolioTitreForme.FormeNormeeLight,
                            formeNormeeTete = obvolioFormeNormeeSansSubdivision,
                            forme = obvolioTitreForme.Forme,
                            subdivision = obvolioTitreForme.Subdivision,
                            obvolioCode = obvolioTitreForme.Code,
                        };
                        exportFormes.exportFormes.Add(newForme);
                    }
                // This replaces any earlier form list, even when no forms were found.
                matiereExportData.exportFormes = exportFormes;
            }
        }
    }
}
