/*
 * Lets the user pick Thema subjects in a dialog limited by onlyIndexable: true and summarizes them
 * by label. The base box receives the shared ids and the two static callbacks. Confirmed choices
 * overwrite parameter.Ids in place, so the caller's collection holds the new selection.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class ThemaPickerBoxViewModel : PickerBoxViewModel<int>
    {
        public ThemaPickerBoxViewModel(PickerParameter<int> themas)
            : base(themas, OpenThemaPicker, SummarizePickedThema)
        {
        }

        private static void OpenThemaPicker(PickerParameter<int> parameter)
        {
            var themaPickerViewModel = new ThemaPickerViewModel(null, false, parameter.Ids, allowNoSelection: true, onlyIndexable: true);
            // The previous selection is kept unless the dialog is confirmed.
            if (themaPickerViewModel.ExecuteDialog("ThemaPicker", "ExtendibleDialogWindow", "Choix du thema", height: -1).GetValueOrDefault())
            {
                // Clear comes before CollectChecked so the old ids are dropped, not merged with
                // the new ones.
                parameter.Ids.Clear();
                themaPickerViewModel.CollectChecked(parameter.Ids);
            }
        }

        private static string SummarizePickedThema(ICollection<int> ids)
        {
            // Each id is mapped to its Thema label.
            return ids.Summarize(id => InstanceData.Instance.Indexation.GetThemaLibelle(id, false));
        }
    }
}
