/*
 * Builds the sales-network and type lookups from a table data contract in the constructor. The
 * shared client InstanceData exposes them through a property that loads on first read.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Commercialisation
{
	/// <summary>
	/// Client-side copy of the sales network and marketing type tables.
	/// </summary>
	public class InstanceData : CommercialisationTableData
	{
		internal InstanceData(DataContracts.Commercialisation.TableData tableData)
		{
			m_ReseauDeVenteList = tableData.ReseauDeVenteList;
			m_ReseauDeVenteDictionary = m_ReseauDeVenteList.ToDictionary(x => x.Id, x => x.Libelle);
			m_TypeList = tableData.TypeList;
			// Each list and its dictionary come from the same contract; a duplicate Id throws.
			m_TypeDictionary = m_TypeList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}

namespace SynoVex.Welnolia.Refonte.ClientLayer
{
	public partial class InstanceData
	{
		private Commercialisation.InstanceData m_Commercialisation;

		/// <summary>Loaded from the list service on first use.</summary>
		public Commercialisation.InstanceData Commercialisation
		{
			get
			{
				// The lock makes concurrent first reads load only once; later reads still take it.
				lock (s_Lock)
				{
					if (m_Commercialisation == null)
					{
						// The service is disposed after its single call. If that call throws,
						// m_Commercialisation stays null and the next read tries again.
						using (var service = ServiceFactory.CreateService<IListDataService>())
						{
							m_Commercialisation = new Commercialisation.InstanceData(service.Proxy.GetCommercialisationTableData());
						}
					}
					return m_Commercialisation;
				}
			}
		}
	}
}
