namespace SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces
{
    /// <summary>A view that puts the focus on its first field.</summary>
    public interface IBoundFocus
    {
        void SetFocus();
    }
}
