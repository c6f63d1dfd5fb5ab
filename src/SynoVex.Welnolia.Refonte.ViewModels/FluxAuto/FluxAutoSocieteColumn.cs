/*
 * Defines the grid columns for the per-file automatic feed view. Each static property builds a
 * fresh ColumnDefinition with a resource key, a French display name and visibility flags. Every
 * column is visible and has CanBeInvisible set to false, so none of them can be hidden. The
 * getters create a new object on each read, so a caller that changes a returned definition does
 * not affect later reads.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto {
    /// <summary>
    /// Holds no state and has only get-only properties, so nothing here needs to be set up or
    /// called in any order before use.
    /// </summary>
    public static class FluxAutoSocieteColumn {

        /// <summary>
        /// File number column. Like every column here, it cannot be made invisible.
        /// </summary>
        public static ColumnDefinition IdFichier {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.IdFichier",
                    Name = "N° fichier",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition NomFichier {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.NomFichier",
                    Name = "Nom fichier",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition Fournisseur {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.Fournisseur",
                    Name = "Fournisseur",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// This and the following columns up to NbFichesSuppressionsNonTrouvees are count columns
        /// whose display names begin with "Nb".
        /// </summary>
        public static ColumnDefinition NbFiches {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.NbFiches",
                    Name = "Nb Fiches",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition NbFichesCreations {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.NbFichesCreations",
                    Name = "Nb Création",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition NbFichesMaj {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.NbFichesMaj",
                    Name = "Nb Maj",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition NbFichesRejet {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.NbFichesRejet",
                    Name = "Nb Rejet",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// The display name is longer than the others, but the resource key still matches the
        /// property name exactly.
        /// </summary>
        public static ColumnDefinition NbFichesSuppressionsTrouvees {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.NbFichesSuppressionsTrouvees",
                    Name = "Nb Suppression Trouvées",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition NbFichesSuppressionsNonTrouvees {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.NbFichesSuppressionsNonTrouvees",
                    Name = "Nb Suppression Non Trouvées",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        public static ColumnDefinition QuandLivraison {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.QuandLivraison",
                    Name = "Livraison",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// The display name "FluxAuto" differs from the property name, so look this column up by
        /// ResourceKey or property rather than by header text.
        /// </summary>
        public static ColumnDefinition QuandImport {
            get {
                return new ColumnDefinition {
                    ResourceKey = "FluxAutoSocieteColumn.QuandImport",
                    Name = "FluxAuto",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
    }
}
