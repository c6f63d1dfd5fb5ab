/*
 * Subclass of PublicationLDMDialogViewModel that passes the given planning lines to the base
 * dialog and adds nothing else.
 */
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using System.Collections.Generic;
namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{

    public class AddPublicationLDMViewModel : PublicationLDMDialogViewModel
    {
        public AddPublicationLDMViewModel(IList<LineLDM> lines)
            : base(lines)
        {

        }
    }
}
