/*
 * Supplies matière reference data and list projections on top of the lists exposed by
 * MatiereTableData. GetTableData bundles four of those lists into one contract object, and
 * GetMatiereListData reshapes search results into a dictionary of list entries. The collectivité
 * and personne services are supplied after construction through write-only setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using TableData = SynoVex.Welnolia.Refonte.DataContracts.Matiere.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class MatiereDataService : MatiereTableData
	{
		private readonly MentionsCalculeesFactory m_MentionsCalculeesFactory;

		/// <summary>
		/// Volatile so that a reference assigned through a setter on one thread is visible to reads
		/// on other threads without a lock.
		/// </summary>
		private volatile CollectiviteDataService m_CollectiviteDataService;
		private volatile PersonneDataService m_PersonneDataService;

		/// <summary>
		/// Volatile for the same visibility reason as the service references, so a list assigned on
		/// one thread is seen by readers elsewhere.
		/// </summary>
		private volatile IList<IdLibelle<short>> m_BlockGestionAutoriteList;
		private volatile IList<IdLibelle<short>> m_BlockGestionChronologiqueList;
		private volatile IList<IdLibelle<short>> m_BlockGestionGeographiqueList;
		private volatile IList<IdLibelle<short>> m_BlockGestionNomCommunList;
		private volatile IList<IdLibelle<short>> m_BlockGestionGenreFormeList;
		private volatile IList<IdLibelle<short>> m_BlockGestionOeuvreList;
		private volatile IList<IdLibelle<short>> m_BlockGestionSerieList;

		public TableData GetTableData()
		{
			// A new contract object is built on each call from the four base-class lists.
			return new TableData
			{
				CategorieList = CategorieList,
				TypeAutoriteList = TypeAutoriteList,
				TypeEmploiList = TypeEmploiList,
				TypeSubGeoList = TypeSubGeoList
			};
		}

		#region ctor
		internal MatiereDataService(MentionsCalculeesFactory mentionsCalculeesFactory)
		{
			m_MentionsCalculeesFactory = mentionsCalculeesFactory; 
		}
		#endregion

		#region setters
		internal CollectiviteDataService CollectiviteDataService
		{
			set { m_CollectiviteDataService = value; }
		}

		internal PersonneDataService PersonneDataService
		{
			set { m_PersonneDataService = value; }
		}
		#endregion setters

		#region GetMatiereListData
		/// <summary>
		/// Reuses GetMatiereSearchData with false and keeps only each result's listData, re-keyed
		/// by its EntiteReference.Id. ToDictionary throws if two results share an Id.
		/// </summary>
		public Dictionary<Int32, MatiereListData> GetMatiereListData(IEnumerable<Int32> uniqueIdsMatiere, RefonteDataContext rdc)
		{
			return GetMatiereSearchData(uniqueIdsMatiere, false, rdc)
				.Values
				.ToDictionary(msd => msd.listData.EntiteReference.Id, msd => msd.listData);
		}
		#endregion
	}
}
