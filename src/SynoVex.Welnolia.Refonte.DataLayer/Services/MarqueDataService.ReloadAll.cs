/*
 * Replaces the brand management block list with every row of its table, ordered by id, as id-label
 * pairs; AsEnumerable makes the projection run in memory.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MarqueDataService
    {
        /// <summary>Loads the brand management blocks from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            m_BlockGestionList = rdc.Societe_BlockGestionMarque.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
        }
    }
}
