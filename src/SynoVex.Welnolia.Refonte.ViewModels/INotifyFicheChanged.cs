/*
 * Exposes a FicheChanged event that uses the FicheChangedEventHandler delegate.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public interface INotifyFicheChanged
    {
        event FicheChangedEventHandler FicheChanged;
    }
}
