/*
 * Carries one subject entry for export: its list data built from the subject id, its name forms,
 * and a set of integer ids filled by the caller. The validity check requires both the list data
 * and the forms.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class MatiereExportData
    {
        public MatiereListData listData;
        public ExportFormes exportFormes;

        /// <summary>
        /// These ids are not set by the constructor, so each one reads zero until the caller
        /// assigns it.
        /// </summary>
        public int IdPersonne;
        public int IdCollectivite;
        public int IdChronologique;
        public int IdNomCommun;
        public int IdNomGeographique;
        public int IdOeuvre;
        public int IdSerie;
        public int IdGenreForme;

        internal MatiereExportData(int idMatiere)
        {
            listData = new MatiereListData(idMatiere);
        }

        /// <summary>
        /// listData is set at construction, so in practice this turns true once exportFormes has
        /// been assigned.
        /// </summary>
        public bool IsExportDataValid
        {
            get
            {
                if (listData == null)
                {
                    return false;
                }
                if (exportFormes == null)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
