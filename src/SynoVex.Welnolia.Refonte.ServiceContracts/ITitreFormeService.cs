using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Reading uniform titles (titres de forme) and their expositions.</summary>
    [ServiceContract]
    public interface ITitreFormeService
    {
        [OperationContract]
        TitreFormeData GetTitreFormeData(int idTitreForme);

        [OperationContract]
        ExpositionData GetExpositionData(int idExposition);
    }
}
