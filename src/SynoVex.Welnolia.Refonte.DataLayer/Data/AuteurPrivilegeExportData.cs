/*
 * Holds the author entries attached to one record before export, keyed by the record id given at
 * construction; the list starts empty and is filled by the caller.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class AuteurPrivilegeExportData
    {
        public int m_idEnregistrement;
        public List<EnregistrementData.LocalAuteurData> m_LocalAuteurList;
        /// <summary>
        /// The id is stored as given and not checked, and the author list is created empty, so
        /// callers can add entries without a null test.
        /// </summary>
        internal AuteurPrivilegeExportData(int idEnregistrement)
        {
            m_LocalAuteurList = new List<EnregistrementData.LocalAuteurData>();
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
