/*
 * Lets the user pick qualifiers in a dialog limited by onlyIndexable: true, with allowNoSelection:
 * true, and summarizes them by label. The base box holds the shared ids and calls back into the
 * two static methods. A confirmed dialog replaces parameter.Ids, and a cancelled one leaves them
 * as they were.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class QualificatifPickerBoxViewModel : PickerBoxViewModel<int>
    {
        public QualificatifPickerBoxViewModel(PickerParameter<int> qualificatifs)
            : base(qualificatifs, OpenQualificatifPicker, SummarizePickedQualificatif)
        {
        }

        private static void OpenQualificatifPicker(PickerParameter<int> parameter)
        {
            var qualificatifPickerViewModel = new QualificatifPickerViewModel(null, false, parameter.Ids, allowNoSelection: true, onlyIndexable: true);
            // The previous selection is kept unless the dialog is confirmed.
            if (qualificatifPickerViewModel.ExecuteDialog("QualificatifPicker", "ExtendibleDialogWindow", "Choix du qualificatif", height: -1).GetValueOrDefault())
            {
                // Clearing first means an empty confirmed choice leaves the id set empty rather
                // than unchanged.
                parameter.Ids.Clear();
                qualificatifPickerViewModel.CollectChecked(parameter.Ids);
            }
        }

        private static string SummarizePickedQualificatif(ICollection<int> ids)
        {
            // Each id is mapped to its qualifier label for the summary.
            return ids.Summarize(id => InstanceData.Instance.Indexation.GetQualificatifLibelle(id, false));
        }
    }
}
