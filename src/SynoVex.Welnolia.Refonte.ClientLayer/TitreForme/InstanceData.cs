/*
 * Fills the title-form categories from their own contract. The second part of the file implements
 * the root's partial loading method, so that the root Load fetches these categories last through
 * the same service.
 */
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.TitreForme
{
	/// <summary>
	/// Client-side copy of the conventional title (titre forme) categories.
	/// </summary>
	public class InstanceData : TitreFormeTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.TitreForme.TableData tableData)
		{
			// The list is wrapped through LibelleData.New like the other label tables.
			m_CategorieData = LibelleData.New(tableData.CategorieList);
		}
	}
}

namespace SynoVex.Welnolia.Refonte.ClientLayer
{
	public partial class InstanceData
	{
		/// <summary>
		/// Declared here beside its data, and created empty with the root like every other domain.
		/// </summary>
		public TitreForme.InstanceData TitreForme { get; } = new TitreForme.InstanceData();

		/// <summary>
		/// Called at the end of the root Load, on the service channel it is already using.
		/// </summary>
		partial void LoadTitreForme(IListDataService dataService)
		{
			TitreForme.Load(dataService.GetTitreFormeTableData());
		}
	}
}
