/*
 * Fills the client's control/action table from the list service's contract data by wrapping the
 * type list into code/label lookups and copying the blocking-type data.
 */
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.ControleAction
{
	/// <summary>
	/// Client-side copy of the control/action types.
	/// </summary>
	public class InstanceData : ControleActionTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.ControleAction.TableData tableData)
		{
			typeControleAction = CodeLibelleData.New(tableData.TypeControleAction);
			// Kept exactly as received, not wrapped like the type list above.
			typeControleActionBlocant = tableData.TypeControleActionBloquant;
		}
	}
}
