/*
 * Subclasses RapideQueryViewModel without adding fields or methods, so a PickerQueryViewModel
 * behaves exactly like its base query view model.
 */
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Global;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    /// <summary>
    /// Quick query with no behaviour of its own beyond RapideQueryViewModel.
    /// </summary>
    public class PickerQueryViewModel : RapideQueryViewModel
    {
        #region Constructor

        /// <summary>
        /// The body is empty; C# implicitly calls the base class's parameterless constructor first,
        /// and that call does all the setup.
        /// </summary>
        public PickerQueryViewModel() 
        {
        }
        #endregion
    }
}
