using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Constants.Societe;

namespace SynoVex.Welnolia.Refonte.ClientLayer.ActeurJuridique
{
	/// <summary>
	/// InstanceData hosts all tables and references datasets that priory to the display request are needed during the search process.
	/// </summary>
	public class InstanceData : ActeurJuridiqueTableData
	{
		internal InstanceData() : base() { }


		/// <summary>
		/// The tables are replaced by whatever the service returns. InitialiseDerivedTables must
		/// run last, because it builds from the fields assigned just above.
		/// </summary>
		internal void Load(IListDataService dataService)
		{
			var data = dataService.GetActeurJuridiqueTableData();
			m_ActivitéDépartementCommercial = LibelleData.New(data.ActivitéDépartementCommercialDataList);
			m_ActiviteEditionDataList = data.ActiviteEditionDataList;
			m_ActivitePrincipaleDataList = data.ActivitePrincipaleDataList;
			m_CategorieJuridiqueList = data.CategorieJuridiqueList;
			m_FormeJuridiqueDataList = data.FormeJuridiqueDataList;
			m_TypeContratAuteurList = data.TypeContratAuteurList;

			InitialiseDerivedTables();
		}
	}
}
