/*
 * Holds one series for export: its list data built from the series id, reference codes,
 * responsibility statements, flags, an optional brand and an optional parent collection. The
 * validity check only needs the list data, which the constructor sets.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Utility;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class SerieExportData
    {
        public SerieListData listData;
        public string Ingres_co_cnonotice;
        public IList<string> mentionResponsabiliteList;
        public bool hasTitreSignificatif;
        public bool isPoche;
        public int? idMarque;
        public int? Ingres_so_irefsocie;
        /// <summary>
        /// The parent collection is again a series export object, so a chain of nested collections
        /// can be followed until this field is null.
        /// </summary>
        public SerieExportData surCollection;

        internal SerieExportData(int idSerie)
        {
            listData = new SerieListData(idSerie);
             mentionResponsabiliteList = new List<string>();
        }

        /// <summary>
        /// Because the constructor always sets listData, this stays true unless a caller sets
        /// listData back to null.
        /// </summary>
        public bool IsExportDataValid
        {
            get
            {
                if (listData == null)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
