/*
 * Fills export entries for geographic subject authorities by linking each authority to its
 * geographic record, notice and forms. The authority links are loaded first, and their geographic
 * ids then filter every later query. The local forms and the ObvoLio forms are grouped per
 * geographic id in memory. The caller's entries are updated in place, then passed with these
 * lookups and the form selectors to FillMatiereExportDataCommon.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {
        #region Other methods

        private static void FillMatiereExportDataGEO(
            Dictionary<int, MatiereExportData> idToMatiereExportData,
            int[] idsMatiereGEO, RefonteDataContext rdc)
        {
            // Empty input returns before any query runs, leaving every entry untouched.
            if (idsMatiereGEO.Length <= 0)
                return;

            // Maps each geographic id to the caller's entry for its authority; an authority id
            // absent from idToMatiereExportData makes the indexer throw, and a repeated geographic
            // id makes ToDictionary throw.
            var magToMatiereExportData = rdc.Matiere_AutoriteGeographique
                .Where(mag => idsMatiereGEO.Contains(mag.IdAutorite))
                .ToDictionary(
                    mag => mag.IdGeographique,
                    mag => idToMatiereExportData[mag.IdAutorite]);
            var idsGeographique = magToMatiereExportData.Keys.ToArray();

            // Maps each geographic id to its notice id and the ARK of the linked ObvoLio record;
            // two notice rows for one geographic id make ToDictionary throw.
            var gbnfToTuples = rdc.Matiere_GeographiqueNoticeObvoLio
                .Where(gbnf => idsGeographique.Contains(gbnf.IdGeographique))
                .Select(gbnf => new
                {gbnf.IdGeographique, gbnf.IdNotice, gbnf.ObvoLio_Matiere.ARK}).ToDictionary(
                    item => item.IdGeographique,
                    item => new Tuple<string, string>(item.IdNotice, item.ARK));

            // Deferred query, run only when enumerated below.
            var mgfs = rdc.Matiere_GeographiqueForme
                .Where(mgf => idsGeographique.Contains(mgf.IdGeographique));
            var bmfs = rdc.ObvoLio_MatiereForme
                .Where(bmf => idsGeographique.Contains(
                                  bmf.ObvoLio_Matiere.Matiere_GeographiqueNoticeObvoLio
                                      .IdGeographique));

            // ToArray runs the query first, so grouping happens in memory; three forms for
            // geographic id 7 give key 7 with an array of three.
            var idToMgfs = mgfs
                .Select(x =>
                            new {x.IdGeographique, Matiere_GeographiqueForme = x}).ToArray()
                .GroupBy(x => x.IdGeographique, x => x.Matiere_GeographiqueForme)
                .ToDictionary(
                    mgfg => mgfg.Key,
                    mgfg => mgfg.ToArray());
            // Groups ObvoLio forms by the geographic id reached through their notice link.
            var idToBmfs = bmfs
                .Select(x =>
                            new {x.ObvoLio_Matiere.Matiere_GeographiqueNoticeObvoLio.IdGeographique, ObvoLio_MatiereForme = x}).ToArray()
                .GroupBy(x => x.IdGeographique, x => x.ObvoLio_MatiereForme)
                .ToDictionary(
                    bmfg => bmfg.Key,
                    bmfg => bmfg.ToArray());

            foreach (var pair in magToMatiereExportData)
            {
                var idGeographique = pair.Key;
                pair.Value.IdNomGeographique = idGeographique;
            }

            // The selectors tell the shared routine how to read the id, form type and form values
            // of a geographic form.
            FillMatiereExportDataCommon(
                magToMatiereExportData,
                idToMgfs,
                idToBmfs,
                gbnfToTuples,
                mgf => mgf.Id,
                mgf => mgf.IdTypeForme,
                mgf => mgf.GetFormeNormee(),
                mgf => mgf.GetFormeNormeeTete(),
                mgf => mgf.Forme,
                mgf => mgf.Subdivision);
        }

        #endregion
    }
}
