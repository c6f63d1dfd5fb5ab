/*
 * Ties an ordered IList of ids to the popup list with grouping always on, so checked items are
 * listed first.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class CheckedIdListViewModel<T> : CheckedIdCollectionViewModel<T>
	{
		public CheckedIdListViewModel(IList<T> idCollection, IList<IdLibelle<T>> idLibelleList)
			: base(idCollection, idLibelleList, true)
		{
			m_IsList = true;
		}
	}
}
