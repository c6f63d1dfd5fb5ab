/*
 * Wraps an IsuValidationModel in an ObservingViewModel and adds no members. The constructor only
 * hands the model to its base.
 */
using SynoVex.Welnolia.Refonte.Models.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class IsuValidationEditViewModel : ObservingViewModel<IsuValidationModel>
    {
        #region Constructeur

        public IsuValidationEditViewModel(IsuValidationModel isuValidation)
            : base(isuValidation)
        {
        }

        #endregion

        
    }
}
