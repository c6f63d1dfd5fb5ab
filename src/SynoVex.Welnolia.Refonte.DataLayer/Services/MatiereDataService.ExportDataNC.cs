/*
 * Fills export records for the matières in idsMatiereNC. Each authority id is mapped through
 * Matiere_AutoriteNomCommun to a common-noun id. For each common noun, the linked ObvoLio notice
 * id, its ARK and two sets of forms are then loaded. The forms are grouped in memory, each record
 * gets its IdNomCommun set, and everything goes to FillMatiereExportDataCommon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {
        private static void FillMatiereExportDataNC(Dictionary<Int32, MatiereExportData> idToMatiereExportData, Int32[] idsMatiereNC, RefonteDataContext rdc)
        {
            // An empty array returns before any database query runs.
            if (idsMatiereNC.Length == 0)
            {
                return;
            }
            // Every matched IdAutorite must be a key of idToMatiereExportData, or the indexer
            // throws; a common noun linked twice makes ToDictionary throw.
            Dictionary<Int32, MatiereExportData> idToMatiereExportDataNC = rdc.Matiere_AutoriteNomCommun.Where(manc => idsMatiereNC.Contains(manc.IdAutorite)).ToDictionary(manc => manc.IdNomCommun, manc => idToMatiereExportData[manc.IdAutorite]);
            Int32[] idsNomsCommun = idToMatiereExportDataNC.Keys.ToArray();

            var matiereNoticeBnFsTmp = rdc.Matiere_NomCommunNoticeObvoLio.Where(gbnf => idsNomsCommun.Contains(gbnf.IdNomCommun)).Select(item => new { item.IdNomCommun, item.IdNotice, item.ObvoLio_Matiere.ARK });
            // A common noun with more than one notice row makes ToDictionary throw.
            Dictionary<Int32, Tuple<String, String>> idNomCommunToNoticeBnFARK = matiereNoticeBnFsTmp.ToDictionary(item => item.IdNomCommun, item => new Tuple<String, String>(item.IdNotice, item.ARK));

            IQueryable<Matiere_NomCommunForme> matiereFormesNC = rdc.Matiere_NomCommunForme.Where(mncf => idsNomsCommun.Contains(mncf.IdNomCommun));
            // ObvoLio forms reach their common noun only through the notice link.
            IQueryable<ObvoLio_MatiereForme> obvolioMatiereFormes = rdc.ObvoLio_MatiereForme.Where(bmf => idsNomsCommun.Contains(bmf.ObvoLio_Matiere.Matiere_NomCommunNoticeObvoLio.IdNomCommun));

            // ToArray runs both queries here, so the GroupBy below works in memory.
            var matiereFormesNCGrouping = matiereFormesNC.Select(mncf => new { mncf.IdNomCommun, Matiere_NomCommunForme = mncf }).ToArray();
            var obvolioMatiereFormesGrouping = obvolioMatiereFormes.Select(bmf => new { bmf.ObvoLio_Matiere.Matiere_NomCommunNoticeObvoLio.IdNomCommun, ObvoLio_MatiereForme = bmf }).ToArray();

            // Common nouns without forms get no entry in these dictionaries.
            Dictionary<Int32, Matiere_NomCommunForme[]> matiereFormesNCGroup2 = matiereFormesNCGrouping.GroupBy(x => x.IdNomCommun, x => x.Matiere_NomCommunForme).ToDictionary(mncfg => mncfg.Key, mncfg => mncfg.ToArray());
            Dictionary<Int32, ObvoLio_MatiereForme[]> obvolioMatiereFormesGroup2 = obvolioMatiereFormesGrouping.GroupBy(x => x.IdNomCommun, x => x.ObvoLio_MatiereForme).ToDictionary(bmfg => bmfg.Key, bmfg => bmfg.ToArray());

            foreach (KeyValuePair<Int32, MatiereExportData> kvp in idToMatiereExportDataNC)
            {
                Int32 idNomCommun = kvp.Key;
                // The values are the same objects held in idToMatiereExportData, so the id is
                // visible through that dictionary too.
                kvp.Value.IdNomCommun = idNomCommun;

            }

            FillMatiereExportDataCommon(idToMatiereExportDataNC, matiereFormesNCGroup2, obvolioMatiereFormesGroup2, idNomCommunToNoticeBnFARK, mncf => mncf.Id, mncf => mncf.IdTypeForme, mncf => mncf.GetFormeNormee(), mncf => mncf.GetFormeNormeeTete(), mncf => mncf.Forme, mncf => mncf.Subdivision);
        }
    }
}
