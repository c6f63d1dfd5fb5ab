/*
 * Builds the summary text and picker for a set of author ids. The constructor hands the base class
 * two static methods: one opens the author picker dialog on the parameter's ids, and one turns the
 * picked ids into a summary text. The summary method fetches every label in one service call and
 * then looks each id up in the returned dictionary.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class AuteurPickerBoxViewModel : PickerBoxViewModel<int>
    {
        public AuteurPickerBoxViewModel(PickerParameter<int> auteurs)
            : base(auteurs, OpenAuteurPicker, SummarizePickedAuteurs)
        {
        }

        private static void OpenAuteurPicker(PickerParameter<int> parameter)
        {
            // The picker receives parameter.Ids itself, and the dialog's return value is not read
            // here.
            new AuteurPickerViewModel(parameter.Ids, false).ExecuteDialog("AuteurPicker", "ExtendibleDialogWindow", "Choix d'auteurs");
        }

        private static string SummarizePickedAuteurs(ICollection<int> ids)
        {
            // An empty selection returns "" straight away, so no service is created for nothing.
            if (ids.Count == 0)
            {
                return "";
            }
            IDictionary<int, string> idLibelleDict;
            using (var service = ServiceFactory.CreateService<IAuteurService>())
            {
                // All ids are sent in one request, and the service is disposed before the
                // dictionary is read below.
                idLibelleDict = service.Proxy.GetFormesAutorites(ids);
            }
            return ids.Summarize(id =>
            {
                string libelle;
                // An id that has no entry in the dictionary yields null instead of a label.
                return idLibelleDict.TryGetValue(id, out libelle)
                           ? libelle
                           : null;
            });
        }
    }
}
