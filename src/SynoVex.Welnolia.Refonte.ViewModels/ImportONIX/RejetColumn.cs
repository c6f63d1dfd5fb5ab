/*
 * Defines the grid columns for the rejected-movement list. Each property builds a new
 * ColumnDefinition on every read, with a resource key, a display name, IsVisible true and
 * CanBeInvisible false. Because every read returns a new object, a caller that edits a definition
 * does not affect later reads. The declaration order here does not set the grid order, which
 * RejetListViewModel decides when it adds the columns.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public static class RejetColumn
    {
        /// <summary>
        /// Every resource key is ImportONIXMouvementColumn followed by a dot and the property name.
        /// Keep this pattern when adding a column, so the key still matches the property.
        /// </summary>
        public static ColumnDefinition IdEnregistrement { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.IdEnregistrement", Name = "N° Enregistrement", IsVisible = true, CanBeInvisible=false }; } }
        public static ColumnDefinition IdMouvement { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.IdMouvement", Name = "N° Mouvement", IsVisible = true, CanBeInvisible=false }; } }
        /// <summary>
        /// The display name here uses a lower-case fichier, unlike Nom fichier below, which
        /// capitalises only its first word.
        /// </summary>
        public static ColumnDefinition IdFichier { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.IdFichier", Name = "N° fichier", IsVisible = true, CanBeInvisible = false }; } }
        /// <summary>
        /// NomFichier and Etat are not among the columns that RejetListViewModel adds to its grid.
        /// </summary>
        public static ColumnDefinition NomFichier { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.NomFichier", Name = "Nom fichier", IsVisible = true , CanBeInvisible = false }; } }
        public static ColumnDefinition Fournisseur { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.Fournisseur", Name = "Fournisseur", IsVisible = true, CanBeInvisible = false }; } }
        /// <summary>
        /// The property is QuandImport, but the column header reads Import. The matching line
        /// property gives the date as yyyyMMdd text.
        /// </summary>
        public static ColumnDefinition QuandImport { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.QuandImport", Name = "Import", IsVisible = true, CanBeInvisible = false }; } }
        public static ColumnDefinition Format { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.Format", Name = "Format", IsVisible = true, CanBeInvisible = false }; } }

        /// <summary>
        /// Titre, Auteurs and Marque feed text columns that the line view model reads straight from
        /// the row data.
        /// </summary>
        public static ColumnDefinition Titre { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.Titre", Name = "Titre", IsVisible = true, CanBeInvisible = false }; } }
        public static ColumnDefinition Auteurs { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.Auteurs", Name = "Auteurs", IsVisible = true, CanBeInvisible = false }; } }
        public static ColumnDefinition Marque { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.Marque", Name = "Marque", IsVisible = true, CanBeInvisible = false }; } }
        /// <summary>
        /// The two EAN columns show the digital and the print identifiers side by side. Only the
        /// digital one is carried into group modification.
        /// </summary>
        public static ColumnDefinition EANNumerique { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.EANNumerique", Name = "EAN Numerique", IsVisible = true, CanBeInvisible = false }; } }
        public static ColumnDefinition EANPapier { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.EANPapier", Name = "EAN Papier", IsVisible = true, CanBeInvisible = false }; } }

        public static ColumnDefinition Etat { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.Etat", Name = "Etat", IsVisible = true, CanBeInvisible = false }; } }
        
        /// <summary>
        /// HorsPerimetre and PNB show Oui or Non, as produced by RejetLineViewModel.
        /// </summary>
        public static ColumnDefinition HorsPerimetre { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.HorsPerimetre", Name = "Hors Perimetre", IsVisible = true, CanBeInvisible = false }; } }
        public static ColumnDefinition PNB { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.PNB", Name = "PNB", IsVisible = true, CanBeInvisible = false }; } }
        public static ColumnDefinition Lot { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.Lot", Name = "Lot", IsVisible = true, CanBeInvisible = false }; } }
        /// <summary>
        /// The property is TypeRejet, but its display name is Rejet. The text comes from the shared
        /// import lookup.
        /// </summary>
        public static ColumnDefinition TypeRejet { get { return new ColumnDefinition() { ResourceKey = "ImportONIXMouvementColumn.TypeRejet", Name = "Rejet", IsVisible = true, CanBeInvisible = false }; } }
    }
}
