/*
 * Lets the user pick indexable CLIL codes in a dialog and summarizes them. The base box receives
 * the shared ids and two static callbacks: one opens the picker and writes a confirmed choice back
 * into parameter.Ids, the other maps each id to its CLIL label.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class ClilCalculéePickerBoxViewModel : PickerBoxViewModel<int>
    {
        public ClilCalculéePickerBoxViewModel(PickerParameter<int> clils)
            : base(clils, OpenClilPicker, SummarizePickedClil)
        {
        }

        private static void OpenClilPicker(PickerParameter<int> parameter)
        {
            // Same picker as the FEL box, but with isComputed: true. The label lookup is shared.
            var clilPickerViewModel = new ClilPickerViewModel(null, false, parameter.Ids, allowNoSelection: true, onlyIndexable: true);
            // ExecuteDialog returns a nullable bool, and GetValueOrDefault turns a null result
            // into false, so only an explicit true replaces the ids.
            if (clilPickerViewModel.ExecuteDialog("ClilPicker", "ExtendibleDialogWindow", "Choix de CLIL calculée", height: -1).GetValueOrDefault())
            {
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
