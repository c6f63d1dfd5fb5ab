/*
 * Refills the sales-network and commercialisation-type lists. Each is sorted by Rang in SQL,
 * projected in memory, and paired with an Id-to-label dictionary built from the new list.
 * ToDictionary throws if two rows share an Id.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class CommercialisationDataService
	{
		/// <summary>Loads the sales networks and commercialisation types from the database.</summary>
		public void ReloadAll(RefonteDataContext rdc)
		{
			m_ReseauDeVenteList = rdc.Commercialisation_ReseauDeVente.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			m_ReseauDeVenteDictionary = m_ReseauDeVenteList.ToDictionary(x => x.Id, x => x.Libelle);
			m_TypeList = rdc.Commercialisation_Type.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			m_TypeDictionary = m_TypeList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
