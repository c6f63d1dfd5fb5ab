namespace SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces
{
    /// <summary>A view that prints a data context.</summary>
    public interface IBoundPrint
    {
        void Print(object dataContext);
    }
}
