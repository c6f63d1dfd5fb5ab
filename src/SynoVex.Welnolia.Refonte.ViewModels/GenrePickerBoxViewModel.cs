/*
 * Lets the user pick genres in a dialog and summarizes them by label. The base box is given the
 * shared ids and two static callbacks. The opener passes parameter.Ids to the picker and, on
 * confirmation, replaces them with the checked genres.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class GenrePickerBoxViewModel : PickerBoxViewModel<int>
    {
        public GenrePickerBoxViewModel(PickerParameter<int> genres)
            : base(genres, OpenGenrePicker, SummarizePickedGenre)
        {
        }

        private static void OpenGenrePicker(PickerParameter<int> parameter)
        {
            // The current ids go into the picker, and the same collection later receives the
            // checked result.
            var genrePickerViewModel = new GenrePickerViewModel(true, true, null, null, false, false, parameter.Ids, true, null);
            // The current ids are replaced only if the dialog returns true.
            if (genrePickerViewModel.ExecuteDialog("GenrePicker", "ExtendibleDialogWindow", "Choix de genre", height: -1).GetValueOrDefault())
            {
                parameter.Ids.Clear();
                genrePickerViewModel.CollectChecked(parameter.Ids);
            }
        }

        private static string SummarizePickedGenre(ICollection<int> ids)
        {
            // Each id is turned into its genre label for the summary.
            return ids.Summarize(id => InstanceData.Instance.Indexation.GetGenre(id, false));
        }
    }
}
