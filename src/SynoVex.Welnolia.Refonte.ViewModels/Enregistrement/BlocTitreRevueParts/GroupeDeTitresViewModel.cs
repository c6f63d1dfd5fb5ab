/*
 * Wraps one title-group model and builds a child list view model over that model's
 * TitreDetailsModelList, so the group's title details are edited through the same model
 * collection.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.BlocTitreRevueParts {
    using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreRevueDetails;
    using SynoVex.Welnolia.Refonte.Models.Enregistrement.BlocTitreRevueParts;
    using Constants.Enregistrement;
    using DataContracts.Domain;
    using DataContracts.Enregistrement;

    public class GroupeDeTitresViewModel {
        public GroupeDeTitresViewModel(GroupeDeTitresModel groupeDeTitresModel) {
            this.Model = groupeDeTitresModel;
            this.TitreDetailsList = new TitreDetailsListViewModel(groupeDeTitresModel.TitreDetailsModelList);
        }
        public GroupeDeTitresModel Model { get; private set; }

        public TitreDetailsListViewModel TitreDetailsList { get; private set; }

        
    }
}
