/*
 * Passes each ONIX-import request from the client to the matching method of
 * DataServices.ImportONIXDataService and returns its result unchanged, adding no logic of its own.
 * Every call runs inside ServiceBase's Run, which supplies the context (rdc) that the data-layer
 * method takes as its last argument. The four SearchAndVentilate methods return one page of a
 * sorted list along with its ...Ventilateur data, ordered by VentilateOrderBy. The Get methods
 * each read one import file, movement, record or deletion by its id.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>ONIX imports: files, movements, rejects, deletions and ONIX contents, read through the ImportONIX data service.</summary>
    public class ImportONIXService : ServiceBase, IImportONIXService
    {
        /// <summary>
        /// query and sort go through exactly as the client sent them, so any handling of a null
        /// query or an empty sort belongs to the data layer; from and count pick the page.
        /// </summary>
        public VentilatedResultList<ImportListData, ImportVentilateur> SearchAndVentilateImport(ImportQuery query, SortParam<ImportOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc => DataServices.ImportONIXDataService.SearchAndVentilateImport(query, sort, from, count, orderBy, rdc));
        }

        public VentilatedResultList<MouvementListData, MouvementVentilateur> SearchAndVentilateMouvement(MouvementQuery query, SortParam<MouvementOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc => DataServices.ImportONIXDataService.SearchAndVentilateMouvement(query, sort, from, count, orderBy, rdc));
        }

        /// <summary>
        /// Rejects are searched with the same MouvementQuery type as movements; only the sort keys
        /// and the result types differ.
        /// </summary>
        public VentilatedResultList<RejetListData, RejetVentilateur> SearchAndVentilateRejet(MouvementQuery query, SortParam<RejetOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc => DataServices.ImportONIXDataService.SearchAndVentilateRejet(query, sort, from, count, orderBy, rdc));
        }

        public VentilatedResultList<SuppressionListData, SuppressionVentilateur> SearchAndVentilateSuppression(SuppressionQuery query, SortParam<SuppressionOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc => DataServices.ImportONIXDataService.SearchAndVentilateSuppression(query, sort, from, count, orderBy, rdc));
        }

        public ImportData GetImportData(int idFichier)
        {
            return Run(rdc => DataServices.ImportONIXDataService.GetImportData(idFichier, rdc));
        }

        public MouvementListData GetMouvementListData(int idMouvement)
        {
            return Run(rdc => DataServices.ImportONIXDataService.GetMouvementListData(idMouvement, rdc));
        }

        public ONIXData GetMouvementONIXData(int idMouvement)
        {
            return Run(rdc => DataServices.ImportONIXDataService.GetMouvementONIXData(idMouvement, rdc));
        }

        public ONIXData GetEnregistrementONIXData(int idEnregistrement)
        {
            return Run(rdc => DataServices.ImportONIXDataService.GetEnregistrementONIXData(idEnregistrement, rdc));
        }

        public FeuilletageData GetEnregistrementFeuilletageData(int idEnregistrement)
        {
            // Unlike the other calls here, this one names ImportONIXDataService directly instead
            // of reaching it through DataServices.
            return Run(rdc => ImportONIXDataService.GetEnregistrementFeuilletageData(idEnregistrement, rdc));
        }

        public SuppressionData GetSuppressionData(int idMouvement)
        {
            return Run(rdc => DataServices.ImportONIXDataService.GetSuppressionData(idMouvement, rdc));
        }
    }
}
