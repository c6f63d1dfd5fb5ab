/*
 * Subclass of LotDescriptionViewModel that adds no behaviour and passes the lot data straight to
 * the base constructor.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotDescriptionDocViewModel : LotDescriptionViewModel 
    {
        public LotDescriptionDocViewModel(LotData data) : base(data)
        {
        }
    }
}
