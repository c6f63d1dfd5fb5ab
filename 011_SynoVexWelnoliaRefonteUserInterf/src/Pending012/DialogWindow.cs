// Stand-in for part 012's DialogWindow (written by the 012 helper in parallel): only the member 011 calls.
// Delete this file and the CS0436 lines of this .csproj once 012 declares SynoVex.Welnolia.Refonte.Views.DialogWindow
// (the build then fails with CS0436 here until it is deleted).
namespace SynoVex.Welnolia.Refonte.Views
{
	public class DialogWindow
	{
		public static void Register() { }
	}
}
