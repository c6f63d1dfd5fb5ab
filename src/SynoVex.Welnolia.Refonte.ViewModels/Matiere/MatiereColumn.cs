/*
 * Supplies the column definitions for grids that list matières, one static property per column.
 * Each getter builds a new ColumnDefinition on every access, so a caller that changes a returned
 * object, for example its IsVisible, leaves later reads of the same property untouched. Name is
 * the column identifier, and ResourceKey is "MatiereColumn." followed by the property name.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public static class MatiereColumn
    {
        /// <summary>
        /// Forme and FormeWithEdit share the Name "Forme" and differ only by ResourceKey. They are
        /// the only two columns with CanBeInvisible set to false.
        /// </summary>
        public static ColumnDefinition Forme
        {
            get { return (new ColumnDefinition { ResourceKey = "MatiereColumn.Forme", Name = "Forme", IsVisible = true, CanBeInvisible = false }); }
        }
        public static ColumnDefinition FormeWithEdit
        {
            get { return (new ColumnDefinition { ResourceKey = "MatiereColumn.FormeWithEdit", Name = "Forme", IsVisible = true, CanBeInvisible = false }); }
        }
        public static ColumnDefinition Categorie
        {
            get { return (new ColumnDefinition { ResourceKey = "MatiereColumn.Categorie", Name = "Categorie", IsVisible = true, CanBeInvisible = true }); }
        }
        public static ColumnDefinition GenreForme
        {
            get { return (new ColumnDefinition { ResourceKey = "MatiereColumn.GenreForme", Name = "GenreForme", IsVisible = true, CanBeInvisible = true }); }
        }
        /// <summary>
        /// Name uses the spelling "N°Calipse", while the ResourceKey keeps "NoCalipse".
        /// </summary>
        public static ColumnDefinition NoCalipse
        {
            get { return (new ColumnDefinition { ResourceKey = "MatiereColumn.NoCalipse", Name = "N°Calipse", IsVisible = true, CanBeInvisible = true }); }
        }
        public static ColumnDefinition NoObvoLio
        {
            get { return (new ColumnDefinition { ResourceKey = "MatiereColumn.NoObvoLio", Name = "NoObvoLio", IsVisible = true, CanBeInvisible = true }); }
        }
        public static ColumnDefinition Source
        {
            get { return (new ColumnDefinition { ResourceKey = "MatiereColumn.Source", Name = "Source", IsVisible = true, CanBeInvisible = true }); }
        }
        /// <summary>
        /// ISNI, ARK and Statut are the only columns that start with IsVisible false, and all three
        /// keep CanBeInvisible true.
        /// </summary>
        public static ColumnDefinition ISNI
        {
            get { return (new ColumnDefinition { ResourceKey = "MatiereColumn.ISNI", Name = "ISNI", IsVisible = false, CanBeInvisible = true }); }
        }
        public static ColumnDefinition ARK
        {
            get { return (new ColumnDefinition { ResourceKey = "MatiereColumn.ARK", Name = "ARK", IsVisible = false, CanBeInvisible = true }); }
        }
        public static ColumnDefinition Statut
        {
            get { return (new ColumnDefinition { ResourceKey = "MatiereColumn.Statut", Name = "Statut", IsVisible = false, CanBeInvisible = true }); }
        }
    }
}
