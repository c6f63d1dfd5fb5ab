/*
 * Reads the control/action types once, sorted by Id. From that one list it builds code-and-label
 * data, with CodeInterne as the code, and the set of Ids whose Bloquant flag is set.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ControleActionDataService
    {
        /// <summary>Loads the control/action types and the set of the blocking ones from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            var types = rdc.Systeme_TypeControleAction.OrderBy(t => t.Id).ToList();
            typeControleAction = CodeLibelleData.New(types.Select(t => new IdCodeLibelle<short>(t.Id, t.CodeInterne, t.Libelle)));
            // A type missing from this set counts as non-blocking.
            typeControleActionBlocant = new System.Collections.Generic.HashSet<short>(types.Where(t => t.Bloquant).Select(t => t.Id));
        }
    }
}
