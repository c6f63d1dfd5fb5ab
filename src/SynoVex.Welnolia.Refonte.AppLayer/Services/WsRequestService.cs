/*
 * Lists the logged web-service requests, either all of them or those tied to one Calipse id. Both
 * calls open a data context through Run and hand it to WsDataService.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Web-service requests received, with their responses.</summary>
    public class WsRequestService : ServiceBase, IWsRequestService
    {
        public ICollection<WsRequestData> GetWsRequestInfos()
        {
            return Run(rdc => DataServices.WsDataService.GetWsRequestDatas(rdc));
        }

        /// <summary>The requests whose response names this Calipse id.</summary>
        public ICollection<WsRequestData> GetWsRequestInfosFromIdCalipse(string idCalipse)
        {
            // A null id is sent as an empty string, so the overload taking an id is always the one
            // called here, never the one listing all requests.
            return Run(rdc => DataServices.WsDataService.GetWsRequestDatas(rdc, idCalipse ?? ""));
        }
    }
}
