namespace SynoVex.Utility.ViewModels.ServiceInterfaces
{
    /// <summary>
    /// Provides dialog (like OpenFileDialog) functionality for ViewModels in an MVVM application.
    /// </summary>
    public interface IDialogService
    {
        string ChooseFile(string title);
        string ChooseDirectory(string title, string ignorableFilename);
        string SaveFile(string title, string filename);

        /// <summary>
        /// The returned object must be passed back unchanged as EndPrintFlowDocument's opaque
        /// argument.
        /// </summary>
        object BeginPrintFlowDocument();
        void EndPrintFlowDocument(object opaque, object document);
    }
}
