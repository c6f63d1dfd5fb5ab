using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ImportONIX;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>ONIX imports: actions on a movement and grouped changes.</summary>
    [ServiceContract]
    public interface IImportONIXDomainService
    {
        /// <summary>Carries out the action on its movement and reports what was done.</summary>
        [OperationContract]
        MouvementRapportAction UpdateMouvement(MouvementAction action);

        [OperationContract]
        void ModificationGroupee(DataContracts.ImportONIX.ModificationGroupee modificationGroupee);
    }
}
