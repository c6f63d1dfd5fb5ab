/*
 * Fixes the element type of the generic checked-id view model to byte, Int16 or int, with one
 * class per type. Each class has two constructors that pass their arguments unchanged to the base.
 * One constructor takes IdLibelle entries, the other IdCodeLibelle entries. Because
 * groupCheckedItems defaults to false, the popup list keeps the order of the label list unless
 * grouping is asked for.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class CheckedIdCollectionViewModelByte : CheckedIdCollectionViewModel<byte>
	{
		public CheckedIdCollectionViewModelByte(ICollection<byte> idCollection, IList<IdLibelle<byte>> idLibelleList, bool groupCheckedItems = false)
			: base(idCollection, idLibelleList, groupCheckedItems)
		{
		}

		/// <summary>
		/// The base casts these entries to IdLibelle and copies them with ToList, so later changes
		/// to the passed list are not seen.
		/// </summary>
		public CheckedIdCollectionViewModelByte(ICollection<byte> idCollection, IList<IdCodeLibelle<byte>> idLibelleList, bool groupCheckedItems = false)
			: base(idCollection, idLibelleList, groupCheckedItems)
		{
		}
	}

	public class CheckedIdCollectionViewModelShort : CheckedIdCollectionViewModel<Int16>
	{
		public CheckedIdCollectionViewModelShort(ICollection<Int16> idCollection, IList<IdLibelle<Int16>> idLibelleList, bool groupCheckedItems = false) 
			: base(idCollection, idLibelleList, groupCheckedItems)
		{
		}

		public CheckedIdCollectionViewModelShort(ICollection<Int16> idCollection, IList<IdCodeLibelle<Int16>> idLibelleList, bool groupCheckedItems = false)
			: base(idCollection, idLibelleList, groupCheckedItems)
		{
		}
	}

	public class CheckedIdCollectionViewModelInt : CheckedIdCollectionViewModel<int>
	{
		public CheckedIdCollectionViewModelInt(ICollection<int> idCollection, IList<IdLibelle<int>> idLibelleList, bool groupCheckedItems = false)
			: base(idCollection, idLibelleList, groupCheckedItems)
		{
		}

		public CheckedIdCollectionViewModelInt(ICollection<int> idCollection, IList<IdCodeLibelle<int>> idLibelleList, bool groupCheckedItems = false)
			: base(idCollection, idLibelleList, groupCheckedItems)
		{
		}
	}
}
