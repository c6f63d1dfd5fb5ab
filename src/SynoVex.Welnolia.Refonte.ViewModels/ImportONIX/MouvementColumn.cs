/*
 * Provides the grid column definitions for the ONIX movement list. Each property builds a new
 * ColumnDefinition on every read, so callers get separate instances they can change without
 * affecting one another. All fourteen columns are visible and cannot be hidden. Each ResourceKey
 * is "ImportONIXMouvementColumn." followed by a column key, and Name holds the header text.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    /// <summary>
    /// Has no state; to add a column, add a property that follows the same pattern.
    /// </summary>
    public static class MouvementColumn
    {
        /// <summary>
        /// The only column whose ResourceKey differs from its property name: it ends in
        /// "IdMouvementLink" rather than "IdMouvement".
        /// </summary>
        public static ColumnDefinition IdMouvement
        {
            get
            {
                // Because a new object is created on each read, two reads of
                // MouvementColumn.IdMouvement never compare equal by reference.
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.IdMouvementLink",
                    Name = "N° Mouvement",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// Like every column here, CanBeInvisible is false, so a column chooser cannot hide it.
        /// </summary>
        public static ColumnDefinition IdFichier
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.IdFichier",
                    Name = "N° fichier",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition NomFichier
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.NomFichier",
                    Name = "Nom fichier",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition Fournisseur
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.Fournisseur",
                    Name = "Fournisseur",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// The header text is "Import", although the property is named QuandImport.
        /// </summary>
        public static ColumnDefinition QuandImport
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.QuandImport",
                    Name = "Import",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition Format
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.Format",
                    Name = "Format",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition Titre
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.Titre",
                    Name = "Titre",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition Auteurs
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.Auteurs",
                    Name = "Auteurs",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition Marque
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.Marque",
                    Name = "Marque",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// The header text carries no accent, as written here; the resource lookup uses
        /// ResourceKey, not this Name.
        /// </summary>
        public static ColumnDefinition EANNumerique
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.EANNumerique",
                    Name = "EAN Numerique",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition EANPapier
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.EANPapier",
                    Name = "EAN Papier",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition Etat
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.Etat",
                    Name = "Etat",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// Visible by default like the others; any filtering on this value happens outside these
        /// definitions.
        /// </summary>
        public static ColumnDefinition HorsPerimetre
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.HorsPerimetre",
                    Name = "Hors Perimetre",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// Last of the fourteen definitions; each header label matches its property name except
        /// QuandImport ("Import") and a few with spacing or case changes.
        /// </summary>
        public static ColumnDefinition PNB
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "ImportONIXMouvementColumn.PNB",
                    Name = "PNB",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

    }
}
