/*
 * Builds the summary text and picker for a set of theme ids. The open method runs the theme picker
 * dialog and replaces the selection only when that dialog returns true. The summary method reads
 * each label from the client-side indexation data and makes no service call.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class ThemePickerBoxViewModel : PickerBoxViewModel<int>
    {
        public ThemePickerBoxViewModel(PickerParameter<int> themes)
            : base(themes, OpenThemePicker, SummarizePickedTheme)
        {
        }

        private static void OpenThemePicker(PickerParameter<int> parameter)
        {
            var themePickerViewModel = new ThemePickerViewModel(null, false, parameter.Ids, true);
            // GetValueOrDefault maps a null result to false, so cancelling leaves the selection
            // untouched.
            if (themePickerViewModel.ExecuteDialog("ThemePicker", "ExtendibleDialogWindow", "Choix de thème", height: -1).GetValueOrDefault())
            {
                // On met à jour la sélection de la palette avec le résultat de la recherche effectuée dans la ViewModel
                parameter.Ids.Clear();
                // The cleared collection is refilled with exactly the themes checked in the
                // picker.
                themePickerViewModel.CollectChecked(parameter.Ids);
            }
        }

        private static string SummarizePickedTheme(ICollection<int> ids)
        {
            // The false argument is passed to every label lookup, and an empty collection is
            // summarised with no early return.
            return ids.Summarize(id => InstanceData.Instance.Indexation.GetThemeLibelle(id, false));
        }
    }
}
