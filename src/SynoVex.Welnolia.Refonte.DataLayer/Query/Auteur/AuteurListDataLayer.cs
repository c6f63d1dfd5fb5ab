/*
 * Holds one batch of author rows with TotalCount and From; Rows starts empty, and only this class
 * can replace the list, though callers may fill it.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using System.Collections;

namespace SynoVex.Welnolia.Refonte.DataLayer.Query.Auteur
{
    public class AuteurListDataLayer
    {
        public AuteurListDataLayer()
        {
            Rows = new List<AuteurFicheDataLayer>();
        }

        public int TotalCount { get; set; }
        public int From { get; set; }
        public IList<AuteurFicheDataLayer> Rows { get; private set; }
    }
}
