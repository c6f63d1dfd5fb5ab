/*
 * Binds a CouvertureSignalétiqueModel to the shared editing behaviour of
 * ImageSignalétiqueEditViewModel under TypeBlob.Couverture; validation, errors and any image
 * display all come from that base class.
 */
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Models.Blob;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class CouvertureSignalétiqueEditViewModel
        : ImageSignalétiqueEditViewModel<CouvertureSignalétiqueModel, CouvertureSignalétique>
    {
        /// <summary>
        /// The blob type is fixed to TypeBlob.Couverture here, so callers supply only the model.
        /// </summary>
        public CouvertureSignalétiqueEditViewModel(CouvertureSignalétiqueModel couvertureSignalétiqueModel)
            : base(couvertureSignalétiqueModel, TypeBlob.Couverture)
        {
        }
    }
}
