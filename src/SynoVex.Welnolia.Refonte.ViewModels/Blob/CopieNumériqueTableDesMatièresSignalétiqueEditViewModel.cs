/*
 * Binds a CopieNumériqueTableDesMatièresSignalétiqueModel to the shared editing behaviour of
 * ImageSignalétiqueEditViewModel under TypeBlob.CopieNumériqueTableDesMatières, adding no members
 * of its own.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Models.Blob;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class CopieNumériqueTableDesMatièresSignalétiqueEditViewModel
        : ImageSignalétiqueEditViewModel<CopieNumériqueTableDesMatièresSignalétiqueModel, CopieNumériqueTableDesMatièresSignalétique>
    {
        /// <summary>
        /// The blob type is fixed here, so callers pass only the model to edit.
        /// </summary>
        public CopieNumériqueTableDesMatièresSignalétiqueEditViewModel(CopieNumériqueTableDesMatièresSignalétiqueModel copieNumériqueTableDesMatièresSignalétiqueModel)
            : base(copieNumériqueTableDesMatièresSignalétiqueModel, TypeBlob.CopieNumériqueTableDesMatières)
        {
        }
    }
}
