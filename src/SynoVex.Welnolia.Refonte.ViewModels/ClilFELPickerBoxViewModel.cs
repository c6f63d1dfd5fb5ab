/*
 * Lets the user pick CLIL codes in a dialog and summarizes them by label. It matches the computed
 * CLIL box step for step except that it passes onlyIndexable: false and uses its own dialog title.
 * The opener and summarizer are static callbacks handed to the base box.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class ClilFELPickerBoxViewModel : PickerBoxViewModel<int>
    {
        public ClilFELPickerBoxViewModel(PickerParameter<int> clils)
            : base(clils, OpenClilPicker, SummarizePickedClil)
        {
        }

        private static void OpenClilPicker(PickerParameter<int> parameter)
        {
            // isComputed: false selects the FEL variant; the computed CLIL box passes true to the
            // same picker.
            var clilPickerViewModel = new ClilPickerViewModel(null, false, parameter.Ids, allowNoSelection: true, onlyIndexable: false);
            if (clilPickerViewModel.ExecuteDialog("ClilPicker", "ExtendibleDialogWindow", "Choix de CLIL FEL", height: -1).GetValueOrDefault())
            {
                // Clearing first makes the confirmed choice replace the old ids instead of being
                // added to them. A cancelled or null result leaves them untouched.
                parameter.Ids.Clear();
                clilPickerViewModel.CollectChecked(parameter.Ids);
            }
        }

        private static string SummarizePickedClil(ICollection<int> ids)
        {
            return ids.Summarize(id => InstanceData.Instance.Indexation.GetCLILLibelle(id, false));
        }
    }
}
