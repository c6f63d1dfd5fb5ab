/*
 * Reads web-service requests paired with their responses, keeping form types 1 and 2, and maps
 * them to WsRequestData. Both public methods use one private query: the first filters by external
 * request id, the second optionally by text in the response content.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public class WsDataService
    {
        /// <summary>
        /// The internal constructor means instances can be created only inside this assembly.
        /// </summary>
        internal WsDataService()
        {
        }

       #region WsRequestData

        public WsRequestData GetWsRequestData(string pIdRequest, RefonteDataContext rdc)
        {
            List<WsRequestData> wsRequestData;

            wsRequestData = GetDatasLinq(rdc, pIdRequest, "").ToList();

            // Takes the first match; when no request has that id, indexing the empty list throws
            // ArgumentOutOfRangeException.
            return wsRequestData[0];
        }

        public ICollection<WsRequestData> GetWsRequestDatas(RefonteDataContext rdc, string pIdCalipse = "")
        {
            return GetDatasLinq(rdc, "", pIdCalipse);           
        }

        #endregion

        #region Methodes privées

        private ICollection<WsRequestData> GetDatasLinq(RefonteDataContext rdc, string pIdRequest, string pIdCalipse)
        {
            var QueryWsRequestData = from req in rdc.Ws_Request join resp in rdc.Ws_Response on req.Id equals resp.RequestId select new { Request = req, Response = resp };

            // An empty string turns its filter off. pIdCalipse matches any response whose content
            // contains it, and a request with several responses yields one entry per response.
            var queryWsReq = from R in QueryWsRequestData where (R.Request.FormType == 1 || R.Request.FormType == 2) && (pIdRequest != "" ? R.Request.IdExterne == pIdRequest : true) && (pIdCalipse != "" ? R.Response.ResponseContent.Contains(pIdCalipse) : true) select R;

            return queryWsReq.Select(S => new WsRequestData(S.Request.Id)
                                               {
                                                   FormType = (int)S.Request.FormType,
                                                   RequestContent = S.Request.RequestContent,
                                                   ResponseContent = S.Response.ResponseContent,
                                                   ResponseStatut = S.Response.ResponseStatut,
                                                   IdExterne = S.Request.IdExterne
                                               }).ToList();
        }

        #endregion
    }
}
