/*
 * Exposes one settable byte IdStatut shared by implementing table rows.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	public interface ICacheTable
	{
		byte IdStatut { get; set; }
	}
}
