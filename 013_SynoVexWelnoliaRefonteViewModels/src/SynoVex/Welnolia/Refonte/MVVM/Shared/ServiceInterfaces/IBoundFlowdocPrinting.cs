namespace SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces
{
    /// <summary>A view that prints a run of data contexts as one flow document.</summary>
    public interface IBoundFlowdocPrinting
    {
        bool BeginPrint(string resource);
        void AddPrint(object dataContext);
        void EndPrint();
        void CancelPrint();
    }
}
