/*
 * Each property returns a fixed French literal that already ends in a colon, so the value can
 * follow it directly.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Resources.Viewmodels
{
    /// <summary>Labels of the search summaries ("With2Columns": followed by a colon).</summary>
    public static class Resources
    {
        public static string CreationWith2ColumnsDate { get { return "Création:"; } }
        public static string MiseAJourWith2ColumnsDate { get { return "Mise à jour:"; } }
        public static string CreationParWith2ColumnsUtilisateur { get { return "Création par:"; } }
        public static string MiseAJourParWith2ColumnsUtilisateur { get { return "Mise à jour par:"; } }
        /// <summary>
        /// Ends with a colon like the others, without the 2Columns marker.
        /// </summary>
        public static string EtatWithColumn { get { return "Etat:"; } }
    }
}
