/*
 * Binds a CopieNumériqueArgumentaireSignalétiqueModel to the shared editing behaviour of
 * ImageSignalétiqueEditViewModel under TypeBlob.CopieNumériqueArgumentaire, adding no members of
 * its own.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Models.Blob;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class CopieNumériqueArgumentaireSignalétiqueEditViewModel
        : ImageSignalétiqueEditViewModel<CopieNumériqueArgumentaireSignalétiqueModel, CopieNumériqueArgumentaireSignalétique>
    {
        /// <summary>
        /// The blob type is fixed here, so callers supply only the model.
        /// </summary>
        public CopieNumériqueArgumentaireSignalétiqueEditViewModel(CopieNumériqueArgumentaireSignalétiqueModel copieNumériqueArgumentaireSignalétiqueModel)
            : base(copieNumériqueArgumentaireSignalétiqueModel, TypeBlob.CopieNumériqueArgumentaire)
        {
        }
    }
}
