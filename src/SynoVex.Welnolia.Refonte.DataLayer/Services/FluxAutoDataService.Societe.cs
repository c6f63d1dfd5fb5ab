using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        /// <summary>Company search data of the files of the current SearchAndVentilateFluxAutoSociete call, by file id.</summary>
        private Dictionary<int, FluxAutoSocieteSearchData> FluxAutoSocieteSearchDataDictionary;

        private FluxAutoSocieteSearchData GetLoadedSocieteSearchData(FluxAuto_Fichier fichier) => FluxAutoSocieteSearchDataDictionary[fichier.Id];
    }
}
