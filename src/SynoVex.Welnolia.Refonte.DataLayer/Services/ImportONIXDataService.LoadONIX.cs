/*
 * Gathers the sub-product movement ids of one ONIX movement's packs, in rank order, and passes
 * them with code-to-id dictionaries to the helper, which builds the returned data.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ImportONIXDataService : ImportONIXTableData
    {
        public ONIXData LoadONIX(ONIXHelper.ONIXHelper helper, ImportsFichiers_FichierONIXMouvement mouvement,
            ImportsFichiers_FichierONIX fichier, RefonteDataContext rdc)
        {
            // This runs before the dictionaries below are read and handed on.
            LoadUtilityTables(rdc);

            // Ordering by Rang fixes the pack order, and ToList runs the query now, so the helper
            // gets a finished list.
            var packList = rdc.ImportsFichiers_FichierONIXPack
                .Where(p => p.IdMouvement == mouvement.Id)
                .OrderBy(p => p.Rang)
                .Select(p => p.IdMouvementSousProductImportsFichiers_FichierONIXMouvement)
                .ToList();

            // The same context goes to the helper for any further queries.
            return helper.LoadONIX(mouvement, packList, fichier, Code2IdFormatFichierDictionary,
                Code2IdLocaliteDictionary, Code2IdDeviceDictionary, rdc);
        }
    }
}
