/*
 * Tree header marking that a result list was cut short; Which names that list.
 */
namespace SynoVex.Welnolia.Refonte.UserInterface.Isu.Util
{
	public class TruncatedNode
	{
		#region Public properties
		public string Which { get; private set; }
		#endregion Public properties

		#region Constructor
		internal TruncatedNode(string which)
		{
			Which = which;
		}
		#endregion Constructor
	}
}
