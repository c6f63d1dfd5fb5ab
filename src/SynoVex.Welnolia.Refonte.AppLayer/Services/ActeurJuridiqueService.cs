/*
 * Returns one legal entity's list line by its id, reading it through ActeurJuridiqueDataService
 * inside Run with the data context.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Legal entities, read side: the list line of one.</summary>
    public class ActeurJuridiqueService : ServiceBase, IActeurJuridiqueService
    {
        public SocieteListData GetActeurJuridiqueListData(int idActeurJuridique)
        {
            return Run(rdc => DataServices.ActeurJuridiqueDataService.GetActeurJuridiqueListData(idActeurJuridique, rdc));
        }
    }
}
