/*
 * Exposes a bindable list of title groups over an observable collection of models. Each model is
 * wrapped in a GroupeDeTitresViewModel, and adding stops once the list holds four groups.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.BlocTitreRevueParts {
    using System;
    using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreRevueDetails;
    using SynoVex.Welnolia.Refonte.Models.Enregistrement.BlocTitreRevueParts;
    using SynoVex.Utility.ViewModels;
    using Constants.Enregistrement;
    using DataContracts.Enregistrement;

    public class GroupeDeTitresListViewModel : ListViewModel<GroupeDeTitresModel, GroupeDeTitresViewModel> {
        public GroupeDeTitresListViewModel(System.Collections.ObjectModel.ObservableCollection<GroupeDeTitresModel> groupeDeTitresModelList)
            : base(groupeDeTitresModelList) {
        }

        public override GroupeDeTitresViewModel NewContentViewModel(GroupeDeTitresModel content) {
            return new GroupeDeTitresViewModel(content);
        }

        public override bool CanAdd
        {
            get
            {
                // Adding is allowed while fewer than four groups exist: with 3 groups CanAdd is
                // true, and with 4 it is false.
                return this.List.Count < 4;
            }
        }
        protected override void Add() {
            // A new group starts from a default GroupeDeTitres wrapped in its model, and is added
            // to the model collection rather than to the view-model list.
            GroupeDeTitres gt = new GroupeDeTitres();
           this.m_ContentList.Add(new GroupeDeTitresModel(gt));
        }
        
    }
}
