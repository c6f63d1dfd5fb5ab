using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Web-service requests received, for all entities or one Calipse id.</summary>
    [ServiceContract]
    public interface IWsRequestService
    {
        [OperationContract]
        ICollection<WsRequestData> GetWsRequestInfos();

        [OperationContract]
        ICollection<WsRequestData> GetWsRequestInfosFromIdCalipse(string idCalipse);
    }
}
