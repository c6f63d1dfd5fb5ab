/*
 * Dialog model listing the issues offered for deletion; it hands the issue list straight to its
 * PublicationDialogViewModel base.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
	public class DeletePublicationViewModel : PublicationDialogViewModel
	{
		public DeletePublicationViewModel(IList<Issue> lines)
			: base(lines)
		{
		}
	}
}
