/*
 * Subclasses the record search view model without overriding anything, so its setters, summary
 * text, value check and both reset paths all act on the MouvementQuery the caller supplies.
 */
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.ViewModels.Attributes;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    /// <summary>
    /// Rejection search screen; it reuses every criterion of the record search unchanged.
    /// </summary>
    [ViewModelReference]
    public class RejetQueryViewModel : MouvementQueryViewModel
    {
        /// <summary>
        /// The query goes straight to the base constructor, which builds the supplier, state and
        /// rejection-type checklists over its collections.
        /// </summary>
        public RejetQueryViewModel (MouvementQuery query)
            : base(query)
        {

        }
    }
}
