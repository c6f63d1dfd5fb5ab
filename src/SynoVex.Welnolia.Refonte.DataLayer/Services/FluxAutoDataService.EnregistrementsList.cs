/*
 * Builds a lot's description for one file by loading its record descriptions, copying the lot's
 * state and flagging whether any records exist.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        public LotDescription GetEnregistrementsList(int idLot, int idFichier, RefonteDataContext rdc)
        {
            var result = LotDescription.ServerCreate(idLot);

            result.Isus = GetEnregistrementsDescriptionListData(idFichier, rdc, idLot);

            var lot = rdc.Lot_Lot.SingleOrDefault(l => l.Id == idLot);
            result.IdEtat = lot.IdEtat;

            // An empty record list leaves this false, while even one description sets it true.
            result.HaveDescription = result.Isus.Count > 0;

            return result;
        }
    }
}
