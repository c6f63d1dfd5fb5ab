/*
 * Lets the user pick audiences ("public") in a dialog and summarizes them by label. The base box
 * gets the shared ids together with a static opener and a static summarizer. The opener passes
 * parameter.Ids into the picker and writes the checked ids back only after confirmation.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class PublicPickerBoxViewModel : PickerBoxViewModel<int>
    {
        public PublicPickerBoxViewModel(PickerParameter<int> publics)
            : base(publics, OpenPublicPicker, SummarizePickedPublic)
        {
        }

        private static void OpenPublicPicker(PickerParameter<int> parameter)
        {
            var publicPickerViewModel = new PublicPickerViewModel(null, null, null, false, false, parameter.Ids, true);
            // The current ids are replaced only if the dialog returns true.
            if (publicPickerViewModel.ExecuteDialog("PublicPicker", "ExtendibleDialogWindow", "Choix de public", height: -1).GetValueOrDefault())
            {
                // Clear before CollectChecked, so ids unchecked in the dialog do not survive.
                parameter.Ids.Clear();
                publicPickerViewModel.CollectChecked(parameter.Ids);
            }
        }

        private static string SummarizePickedPublic(ICollection<int> ids)
        {
            // Each id is mapped to its audience label.
            return ids.Summarize(id => InstanceData.Instance.Indexation.GetPublic(id, false));
        }
    }
}
