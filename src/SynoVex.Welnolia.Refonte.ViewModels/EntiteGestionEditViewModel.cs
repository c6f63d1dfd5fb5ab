/*
 * Edit view model that passes its EntiteGestionModel to the ObservingViewModel base and exposes
 * the Etat and Statut id/label lists as choice sources. Both list references are read once, at
 * construction, from the shared InstanceData instance, so a list replaced there later is not seen
 * here.
 */
#region Using Directives

using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Utility.ViewModels;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class EntiteGestionEditViewModel : ObservingViewModel<EntiteGestionModel>
    {
        public IList<IdLibelle<Constants.Global.Etat>> EtatList { get; private set; }
        public IList<IdLibelle<Constants.Global.Statut>> StatutList { get; private set; }

        public EntiteGestionEditViewModel(EntiteGestionModel entiteGestionModel)
            : base(entiteGestionModel)
        {
            InstanceData instanceData = InstanceData.Instance;
            EtatList = instanceData.Global.EtatData.List;
            StatutList = instanceData.Global.StatutData.List;
        }
    }
}
