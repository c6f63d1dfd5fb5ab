/*
 * Subclass of PublicationDialogViewModel that passes the given issues to the base dialog and adds
 * nothing else.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
	public class AddPublicationViewModel : PublicationDialogViewModel
	{
		public AddPublicationViewModel(IList<Issue> lines)
			: base(lines)
		{

		}
	}
}
