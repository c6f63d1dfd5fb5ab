/*
 * Holds one export entry: work id, authority id, list data, and the export forms that the work
 * export service fills in.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class MatiereExportData
    {
        public int? IdOeuvre { get; set; }
        public string IdAutorite { get; set; }
        public MatiereListData listData { get; set; }
        public ExportFormes exportFormes;
    }
}
