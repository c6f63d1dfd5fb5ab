/*
 * Gives the multi-format profile a view model type of its own over a PDD_OuvrageNumerique model,
 * with every member coming from its base class.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    /// <summary>
    /// Multi-format variant; adds nothing to OuvrageNumeriqueViewModel and only forwards the
    /// constructor arguments.
    /// </summary>
    public class OuvrageNumeriqueMultiformatViewModel : OuvrageNumeriqueViewModel
    {
        #region ConditionRequiseVM
        /// <summary>
        /// The model, category id and forModel flag reach the base unchanged, so any model-mode
        /// handling there applies here too.
        /// </summary>
        public OuvrageNumeriqueMultiformatViewModel(PDD_OuvrageNumerique model, short idCategorie, bool forModel)
            : base(model, idCategorie, forModel)
        { 
        }
        #endregion
    }
}
