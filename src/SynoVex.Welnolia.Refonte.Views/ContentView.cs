using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Vue du contenu d'un onglet (Recherche et Fiche).
    /// Par défaut, n'est pas un arrêt de tabulation.
    /// </summary>
    public class ContentView : ContentControl
    {
        /// <summary>
        /// Tab content hosts its own focusable fields, so the container itself never takes a tab
        /// stop.
        /// </summary>
        public ContentView() : base()
        {
            IsTabStop = false;
        }
    }
}
