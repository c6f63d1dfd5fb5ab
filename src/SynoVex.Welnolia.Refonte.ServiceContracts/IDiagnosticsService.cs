using System.ServiceModel;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Connection checks shown on the connection state screen, and error reports sent by the client.</summary>
    [ServiceContract]
    public interface IDiagnosticsService
    {
        [OperationContract]
        void CallTest();

        [OperationContract]
        bool IsAlive();

        /// <summary>Loads the synthesis of the record with this EAN; the client times it.</summary>
        [OperationContract]
        string CheckSyntheseLoad(string ean);

        [OperationContract]
        string CheckUtilisateurTransaction();

        [OperationContract]
        string GetWebServerName();

        [OperationContract]
        string GetSqlServerName();

        [OperationContract]
        void Report(string user, string content);
    }
}
