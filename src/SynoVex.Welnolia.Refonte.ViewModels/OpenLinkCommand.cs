/*
 * GoToPage runs the WPF GoToPage navigation command with the reference as parameter and no
 * explicit target. PopupSynthese delegates to the reference's own PopupSynthese.
 */
#region Using Directives

using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public static class OpenLinkCommand
    {
        public static void GoToPage(EntiteReferenceLibelle erl)
        {
            NavigationCommands.GoToPage.Execute(erl, null);
        }

        public static void PopupSynthese(EntiteReferenceLibelle erl)
        {
            erl.EntiteReference.PopupSynthese();
        }
    }
}
