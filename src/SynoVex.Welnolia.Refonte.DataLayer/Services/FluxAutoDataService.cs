/*
 * Looks up one supplier record for automatic flows by id, running a query built from the given
 * data context and returning its first result.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;


namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class FluxAutoDataService 
	{
		private readonly EnregistrementDataService m_EnregistrementDataService;

		internal FluxAutoDataService(EnregistrementDataService enregistrementDataService = null)
        {
            m_EnregistrementDataService = enregistrementDataService;
        }

        public FluxAutoGestionFournisseurData GetFluxAutoGestionFournisseurDatas(int pId, RefonteDataContext rdc)
        {
            // The whole result is materialized, then index 0 is taken, so an empty result throws
            // ArgumentOutOfRangeException and any rows after the first are dropped.
            return GetFournisseurDatasLinq(rdc, pId).ToList()[0];
        }
	}
}
