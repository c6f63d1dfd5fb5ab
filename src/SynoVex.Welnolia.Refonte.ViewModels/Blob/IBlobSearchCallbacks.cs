/*
 * Callbacks that fetch one page of blob list rows for a query, sort keys, start index and count,
 * returned either plain or with BlobVentilator ventilation.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Blob;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public interface IBlobSearchCallbacks
    {
        ResultList<BlobListData> Load(BlobQuery query, SortParam<BlobOrderBy>[] sort, int startIndex, int count);
        VentilatedResultList<BlobListData, BlobVentilator> LoadAndVentilate(BlobQuery query, SortParam<BlobOrderBy>[] sort, int startIndex, int count);
    }
}
