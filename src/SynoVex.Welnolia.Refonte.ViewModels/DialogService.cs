/*
 * Static entry points for file, directory, save and print dialogs. Each resolves the registered
 * IDialogService through ViewModelBase on every call, forwards its arguments unchanged and returns
 * the service's result. Printing takes two steps: the object returned by BeginPrintFlowDocument
 * must be passed back to EndPrintFlowDocument together with the document.
 */
#region Using Directives

using System.Windows;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using Microsoft.Win32;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public static class DialogService
    {
        public static string ChooseFile(string title)
        {
            return ViewModelBase.Resolve<IDialogService>().ChooseFile(title);
        }

        public static string ChooseDirectory(string title, string ignorableFilename)
        {
            return ViewModelBase.Resolve<IDialogService>().ChooseDirectory(title, ignorableFilename);
        }

        public static string SaveFile(string title, string filename)
        {
            return ViewModelBase.Resolve<IDialogService>().SaveFile(title, filename);
        }

        public static object BeginPrintFlowDocument()
        {
            return ViewModelBase.Resolve<IDialogService>().BeginPrintFlowDocument();
        }

        public static void EndPrintFlowDocument(object opaque, object document)
        {
            ViewModelBase.Resolve<IDialogService>().EndPrintFlowDocument(opaque, document);
        }
    }
}
