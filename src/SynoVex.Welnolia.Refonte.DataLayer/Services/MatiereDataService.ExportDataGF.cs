/*
 * Fills export records for genre/forme matières: it maps each requested authority id to its
 * genre/forme id, then loads notice/ARK pairs and forms from two sources for those genre/forme
 * ids. The records come from the caller's dictionary and are updated in place, so changes show up
 * there. The common filler receives everything, plus selectors that read Matiere_GenreFormeForme
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {
        private static void FillMatiereExportDataGF(
            Dictionary<int, MatiereExportData> idToMatiereExportData,
            int[] idsMatiereNC, RefonteDataContext rdc)
        {
            // Empty input returns before any query, leaving every record unchanged.
            if (idsMatiereNC.Length == 0)
            {
                return;
            }

            // Each value is looked up by IdAutorite, so every matched authority must already be in
            // idToMatiereExportData. A genre/forme id linked twice makes ToDictionary throw.
            var idNomCommunToMatiereExportData = rdc
                .Matiere_AutoriteGenreForme
                .Where(manc => idsMatiereNC.Contains(manc.IdAutorite))
                .ToDictionary(
                    manc => manc.IdGenreForme,
                    manc => idToMatiereExportData[manc.IdAutorite]
                );

            var idsNomsCommun = idNomCommunToMatiereExportData.Keys.ToArray();

            // Keyed by genre/forme id, not notice id. Each value pairs the notice id with the ARK
            // of its linked ObvoLio_Matiere. A second notice for one id makes ToDictionary throw.
            var noticeIdToArk = rdc
                .Matiere_GenreFormeNoticeObvoLio
                .Where(gbnf => idsNomsCommun.Contains(gbnf.IdGenreForme))
                .Select(gbnf => new { gbnf.IdGenreForme, gbnf.IdNotice, gbnf.ObvoLio_Matiere.ARK })
                .ToDictionary(
                    item => item.IdGenreForme,
                    item => Tuple.Create(item.IdNotice, item.ARK)
                );

            var gfKonceptToForm = rdc.Matiere_GenreFormeForme
                .Where(mncf => idsNomsCommun.Contains(mncf.IdGenreForme))
                .Select(mncf => new { mncf.IdGenreForme, Matiere_GenreFormeForme = mncf })
                .ToArray();

            var bmfKonceptToForm = rdc.ObvoLio_MatiereForme
                .Where(bmf => idsNomsCommun.Contains(bmf.ObvoLio_Matiere.Matiere_GenreFormeNoticeObvoLio.IdGenreForme))
                .Select(bmf => new { bmf.ObvoLio_Matiere.Matiere_GenreFormeNoticeObvoLio.IdGenreForme, ObvoLio_MatiereForme = bmf })
                .ToArray();

            // Genre/forme ids without forms get no key here, so the common filler must allow
            // missing entries.
            var idNomCommunToFormules = gfKonceptToForm
                .GroupBy(x => x.IdGenreForme, x => x.Matiere_GenreFormeForme)
                .ToDictionary(
                    mncfg => mncfg.Key,
                    mncfg => mncfg.ToArray()
                );

            var idNomCommunToObvoLioFormules = bmfKonceptToForm
                .GroupBy(x => x.IdGenreForme, x => x.ObvoLio_MatiereForme)
                .ToDictionary(
                    bmfg => bmfg.Key,
                    bmfg => bmfg.ToArray()
                );

            // Writes to the shared record objects, so the caller's records also carry the
            // genre/forme id.
            foreach (var kvp in idNomCommunToMatiereExportData)
            {
                var idNomCommun = kvp.Key;
                kvp.Value.IdGenreForme = idNomCommun;
            }

            FillMatiereExportDataCommon(
                idNomCommunToMatiereExportData,
                idNomCommunToFormules, idNomCommunToObvoLioFormules, noticeIdToArk,
                mncf => mncf.Id, mncf => mncf.IdTypeForme,
                mncf => mncf.GetFormeNormee(), mncf => mncf.GetFormeNormeeTete(),
                mncf => mncf.Forme, mncf => mncf.Subdivision);
        }
    }
}
