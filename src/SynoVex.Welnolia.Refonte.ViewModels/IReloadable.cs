namespace SynoVex.Welnolia.Refonte.ViewModels
{
    /// <summary>
    /// Classes implémentant IReloadable fournissent une méthode Reload permettant de remettre le contrôle
    /// dans un état présélectionné. En général, il s'agit alors de l'état du dernier client chargé via
    /// la ClientListFoyerView.
    /// </summary>
    public interface IReloadable
    {
        /// <summary>
        /// Restores the preselected state, usually the last client loaded.
        /// </summary>
        void Reload();
    }
}
