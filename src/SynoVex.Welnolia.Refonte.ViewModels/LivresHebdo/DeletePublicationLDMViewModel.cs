/*
 * Passes the given LDM lines straight to the publication dialog base, which wraps each one for
 * display and index selection. It adds no members of its own.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class DeletePublicationLDMViewModel : PublicationLDMDialogViewModel
    {
        public DeletePublicationLDMViewModel(IList<LineLDM> lines)
            : base(lines)
        {
        }
    }
}
