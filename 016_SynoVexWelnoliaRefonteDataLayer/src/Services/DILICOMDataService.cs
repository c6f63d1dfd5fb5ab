using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>
    /// Exposes the DILICOM reference data inherited from DILICOMTableData without adding any
    /// members.
    /// </summary>
    public class DILICOMDataService : DILICOMTableData
    {
    }
}
