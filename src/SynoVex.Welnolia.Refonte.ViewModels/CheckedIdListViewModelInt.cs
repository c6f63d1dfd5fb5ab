/*
 * Fixes the element type of the ordered checked-id list view model to byte, Int16 or int, with one
 * class per type. Each constructor passes the id list and the label list unchanged to the base,
 * which always groups the checked items first.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class CheckedIdListViewModelByte : CheckedIdListViewModel<byte>
	{
		public CheckedIdListViewModelByte(IList<byte> idCollection, IList<IdLibelle<byte>> idLibelleList) 
			: base(idCollection, idLibelleList)
		{
		}
	}

	public class CheckedIdListViewModelShort : CheckedIdListViewModel<Int16>
	{
		public CheckedIdListViewModelShort(IList<Int16> idCollection, IList<IdLibelle<Int16>> idLibelleList)
			: base(idCollection, idLibelleList)
		{
		}
	}

	public class CheckedIdListViewModelInt : CheckedIdListViewModel<int>
	{
		public CheckedIdListViewModelInt(IList<int> idCollection, IList<IdLibelle<int>> idLibelleList)
			: base(idCollection, idLibelleList)
		{
		}
	}
}
