/*
 * Holds the content items of one record as a list of article export objects, keyed by the record
 * id; the list starts empty.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class ElementsContenusExportData
    {
        public int m_idEnregistrement;
        /// <summary>
        /// Created empty by the constructor, so a record without content items exports an empty
        /// list rather than null.
        /// </summary>
        public List<ArticleExportData> m_ElementContenuList;

        internal ElementsContenusExportData(int idEnregistrement)
        {
            m_ElementContenuList = new List<ArticleExportData>();
            m_idEnregistrement = idEnregistrement;
        }

        public bool IsExportDataValid
        {
            get
            {
                return true;
            }
        }
    }
}
