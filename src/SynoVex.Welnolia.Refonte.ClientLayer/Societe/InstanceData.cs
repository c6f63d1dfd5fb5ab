/*
 * Copies the five company lists from the service contract as received, then lets the base class
 * build its derived tables from them.
 */
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Societe
{
	/// <summary>
	/// Client-side copy of the company (société) tables.
	/// </summary>
	public class InstanceData : SocieteTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.Societe.TableData tableData)
		{
			m_ProduitList = tableData.ProduitList;
			m_SpecialiteList = tableData.SpecialiteList;
			m_TypeAnnonceurLHList = tableData.TypeAnnonceurLHList;
			m_TypeIdentifiantNationalList = tableData.TypeIdentifiantNationalList;
			m_TypeLibelleList = tableData.TypeLibelleList;

			// Called after all five lists are set so that the derived tables read this load's
			// data.
			InitialiseDerivedTables();
		}
	}
}
