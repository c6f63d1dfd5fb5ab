namespace SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces
{
    /// <summary>What the lot and basket description views read from their DataContext.</summary>
    public interface IBoundLotDescription
    {
        bool ShowFluxColumn { get; set; }
        bool ScrollToSelected { get; set; }
    }
}
