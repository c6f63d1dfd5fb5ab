/*
 * Wraps a title details record in a model and exposes its groups of titles as a list view model.
 * IsIsTitrePrincipalCaseVisible is true while at least one group exists. Any change to the group
 * collection raises its notification so bindings follow.
 */
using System.Linq;
using System.Collections.Specialized;

using SynoVex.Welnolia.Refonte.Models.Enregistrement.BlocTitreRevueParts;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.BlocTitreRevueParts
{
    public class TitreRevueDetailsViewModel : ObservableObject
    {
        #region Constructors

        public TitreRevueDetailsViewModel(DataContracts.Domain.TitreRevueDetails titreRevueDetails)
        {
            Model = new TitreRevueDetailsModel(titreRevueDetails);
            GroupeDeTitresList = new GroupeDeTitresListViewModel(Model.GroupeDeTitresModelList);
            // The handler ignores what changed and always re-raises the notification, for as long
            // as the model's collection holds the subscription.
            Model.GroupeDeTitresModelList.CollectionChanged += delegate(object a, NotifyCollectionChangedEventArgs b) { OnPropertyChanged("IsIsTitrePrincipalCaseVisible"); };
        }

        #endregion

        #region Properties

        public TitreRevueDetailsModel Model { get; private set; }

        public GroupeDeTitresListViewModel GroupeDeTitresList { get; private set; }

        public bool IsIsTitrePrincipalCaseVisible
        {
            get { return Model.GroupeDeTitresModelList.Any(); }
        }

        #endregion
    }
}
