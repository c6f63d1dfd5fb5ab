using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Legal entities (acteurs juridiques): read side. No client screen calls it; WCF needs one operation to open it.</summary>
    [ServiceContract]
    public interface IActeurJuridiqueService
    {
        [OperationContract]
        SocieteListData GetActeurJuridiqueListData(int idActeurJuridique);
    }
}
