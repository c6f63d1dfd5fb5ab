/*
 * Builds the summary text and picker for a set of Dewey links, each pairing a Dewey id with a
 * geographic notation id. The open method runs the Dewey picker dialog and replaces the selection
 * only when that dialog returns true. The summary method reads labels from the client-side
 * indexation data and makes no service call.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class DeweyPickerBoxViewModel : PickerBoxViewModel<LienDewey>
    {
        public DeweyPickerBoxViewModel(PickerParameter<LienDewey> dewey)
            : base(dewey, OpenDeweyPicker, SummarizePickedDewey)
        {
        }

        private static void OpenDeweyPicker(PickerParameter<LienDewey> parameter)
        {
            var deweyPickerViewModel = new DeweyPickerViewModel(null, true, false, parameter.Ids, true, false);
            // GetValueOrDefault turns a null result into false, so a cancelled or closed dialog
            // leaves parameter.Ids as it was.
            if (deweyPickerViewModel.ExecuteDialog("DeweyPicker", "ExtendibleDialogWindow", "Choix de Dewey", height: -1).GetValueOrDefault())
            {
                // The collection is cleared before the checked items are added, so the result is
                // exactly what the picker had checked.
                parameter.Ids.Clear();
                deweyPickerViewModel.CollectChecked(parameter.Ids);
            }
        }

        private static string SummarizePickedDewey(ICollection<LienDewey> ids)
        {
            // Each label is built from both ids of the link, and there is no early return for an
            // empty collection.
            return ids.Summarize(id => InstanceData.Instance.Indexation.GetDeweyIndiceNgLibelle(id.IdDewey, id.IdNotationGeographique));
        }
    }
}
