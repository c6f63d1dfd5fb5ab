using System;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.ViewModels.Velralor
{
	/// <summary>
	/// Sent by a creation form once saved: the record created, which the creation screen opens.
	/// </summary>
	class FicheChangedExtraInfo : EventArgs
	{
		public EntiteReference Created;
	}
}
