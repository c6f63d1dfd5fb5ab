/*
 * Builds the summary text and picker for a set of brand ids. The constructor hands the base class
 * two static methods: one opens the brand picker dialog on the parameter's ids, and one summarises
 * the picked ids. The summary method fetches the active long-form labels in one service call and
 * then looks each id up in the returned dictionary.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ViewModels.Marque;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class MarquePickerBoxViewModel : PickerBoxViewModel<int>
    {
        public MarquePickerBoxViewModel(PickerParameter<int> marques)
            : base(marques, OpenMarquePicker, SummarizePickedMarques)
        {
        }

        private static void OpenMarquePicker(PickerParameter<int> parameter)
        {
            // The picker receives parameter.Ids itself, and the dialog's return value is not read
            // here.
            new MarquePickerViewModel(parameter.Ids, false).ExecuteDialog("MarquePicker", "ExtendibleDialogWindow", "Choix de marque");
        }

        private static string SummarizePickedMarques(ICollection<int> ids)
        {
            // An empty selection returns "" without creating a service.
            if (ids.Count == 0)
            {
                return "";
            }
            IDictionary<int, string> idLibelleDict;
            using (var service = ServiceFactory.CreateService<ServiceContracts.IMarqueService>())
            {
                // One request covers all ids, and the service is disposed before the lookups
                // below.
                idLibelleDict = service.Proxy.GetFormeLongueReferenceActive(ids);
            }
            return ids.Summarize(id =>
            {
                string libelle;
                // Both a missing id and an empty label yield null. For example, an id mapped to ""
                // is treated as having no label.
                return (idLibelleDict.TryGetValue(id, out libelle) && libelle.Length > 0)
                           ? libelle
                           : null;
            });
        }
    }
}
