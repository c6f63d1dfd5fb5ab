namespace SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces
{
    /// <summary>Printing of one flow document per item, offered by a print dialog's view.</summary>
    public interface IBoundFlowdocPrinting
    {
        bool BeginPrint(string resource);
        void AddPrint(object dataContext);
        void EndPrint();
        void CancelPrint();
    }
}
