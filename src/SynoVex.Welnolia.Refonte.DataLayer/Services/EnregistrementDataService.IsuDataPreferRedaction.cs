using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>
        /// Récupère les données de l'isu
        /// </summary>
        /// <param name="idIsu">Id de la table Isu</param>
        public IsuData GetIsuData(int idIsu, RefonteDataContext rdc)
        {
            // Forwards to the three-argument overload with the flag always true. The caller
            // supplies the context and keeps ownership of it, since this method neither creates
            // nor disposes it.
            return GetIsuData(idIsu, true, rdc);
        }
    }
}
