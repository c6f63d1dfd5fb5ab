/*
 * Serves one uniform title or one exposition by id. Each call opens a data context through Run and
 * leaves the reading entirely to TitreFormeDataService, adding nothing of its own.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Uniform titles and expositions, read through the TitreFormeDataService.</summary>
    public class TitreFormeService : ServiceBase, ITitreFormeService
    {
        public TitreFormeData GetTitreFormeData(int idTitreForme)
        {
            return Run(rdc => DataServices.TitreFormeDataService.GetTitreFormeData(idTitreForme, rdc));
        }

        public ExpositionData GetExpositionData(int idExposition)
        {
            return Run(rdc => DataServices.TitreFormeDataService.GetExpositionData(idExposition, rdc));
        }
    }
}
