/*
 * Defines the columns of the import-deletions grid. Each property builds a new ColumnDefinition on
 * every access, so one caller's changes do not affect another caller. Every column starts visible
 * and has CanBeInvisible set to false. Each ResourceKey is "ImportONIXSuppressionColumn." followed
 * by the property name, while Name holds the display text.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX {
    public static class SuppressionColumn {

        /// <summary>
        /// Name here is "N° Enregistrement", which differs from the property name; it is the same
        /// key the deletions screen sorts on by default.
        /// </summary>
        public static ColumnDefinition IdEnregistrement {
            get {
                return new ColumnDefinition {
                    ResourceKey = "ImportONIXSuppressionColumn.IdEnregistrement",
                    Name = "N° Enregistrement",
                    IsVisible = true,
                    CanBeInvisible = false 
                };
            }
        }
        /// <summary>
        /// Supplier column; Name matches the property name.
        /// </summary>
        public static ColumnDefinition Fournisseur {
            get {
                return new ColumnDefinition {
                    ResourceKey = "ImportONIXSuppressionColumn.Fournisseur",
                    Name = "Fournisseur",
                    IsVisible = true,
                    CanBeInvisible = false 
                };
            }
        }
        /// <summary>
        /// Marque column, whose text matches the property name.
        /// </summary>
        public static ColumnDefinition Marque {
            get {
                return new ColumnDefinition {
                    ResourceKey = "ImportONIXSuppressionColumn.Marque",
                    Name = "Marque",
                    IsVisible = true,
                    CanBeInvisible = false 
                };
            }
        }
        public static ColumnDefinition Titre {
            get {
                return new ColumnDefinition {
                    ResourceKey = "ImportONIXSuppressionColumn.Titre",
                    Name = "Titre",
                    IsVisible = true,
                    CanBeInvisible = false 
                };
            }
        }
        public static ColumnDefinition Auteurs {
            get {
                return new ColumnDefinition {
                    ResourceKey = "ImportONIXSuppressionColumn.Auteurs",
                    Name = "Auteurs",
                    IsVisible = true,
                    CanBeInvisible = false 
                };
            }
        }
        /// <summary>
        /// Name is shortened to "Suppression", while the ResourceKey keeps the full property name
        /// QuandSuppression.
        /// </summary>
        public static ColumnDefinition QuandSuppression {
            get {
                return new ColumnDefinition {
                    ResourceKey = "ImportONIXSuppressionColumn.QuandSuppression",
                    Name = "Suppression",
                    IsVisible = true,
                    CanBeInvisible = false 
                };
            }
        }
        /// <summary>
        /// Name "EAN Numerique" adds a space that the property name does not have.
        /// </summary>
        public static ColumnDefinition EANNumerique {
            get {
                return new ColumnDefinition {
                    ResourceKey = "ImportONIXSuppressionColumn.EANNumerique",
                    Name = "EAN Numerique",
                    IsVisible = true,
                    CanBeInvisible = false 
                };
            }
        }
        /// <summary>
        /// Name "EAN Papier" likewise differs from the property name EANPapier by a space.
        /// </summary>
        public static ColumnDefinition EANPapier {
            get {
                return new ColumnDefinition {
                    ResourceKey = "ImportONIXSuppressionColumn.EANPapier",
                    Name = "EAN Papier",
                    IsVisible = true,
                    CanBeInvisible = false 
                };
            }
        }
        /// <summary>
        /// Format column, the last of the nine definitions.
        /// </summary>
        public static ColumnDefinition Format {
            get {
                return new ColumnDefinition {
                    ResourceKey = "ImportONIXSuppressionColumn.Format",
                    Name = "Format",
                    IsVisible = true,
                    CanBeInvisible = false 
                };
            }
        }
    }
}
