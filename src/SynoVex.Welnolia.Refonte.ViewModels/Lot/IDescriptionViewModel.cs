/*
 * Contract for a lot description view model: save an edited row, delete a row, and look up lot
 * data by EAN.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public interface IDescriptionViewModel
    {
        void Save(DescriptionListViewModel.ItemViewModel lotIsu);
        void Delete(DescriptionListData lotIsu);
        LotEANData Search(string ean);
    }
}
