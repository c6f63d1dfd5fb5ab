/*
 * Supplies the column definitions for the lot grid. Each of the 18 static properties builds a new
 * ColumnDefinition every time it is read, with a resource key, a default French header and
 * visibility flags. LotListViewModel picks and orders these columns for its two layouts.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// Every column starts visible. CanBeInvisible is false only for IdLot, Categorie, IdPanier and
    /// Redacteur, so those four cannot be hidden.
    /// </summary>
    public static class LotColumn
    {
        /// <summary>
        /// Each read returns a new object, so visibility changes one grid makes to its copy do not
        /// reach another list that reads the same property.
        /// </summary>
        public static ColumnDefinition IdLot
        {
            get
            {
                // ResourceKey follows the pattern "LotColumn." plus the property name, and Name is
                // the fallback header text.
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.IdLot",
                    Name = "N° lot",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// Categorie cannot be hidden, yet the scanner-operator list does not add it at all.
        /// </summary>
        public static ColumnDefinition Categorie
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.Categorie",
                    Name = "Categorie",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// Type can be hidden, unlike IdLot and Categorie before it.
        /// </summary>
        public static ColumnDefinition Type
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.Type",
                    Name = "Type",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition Emetteur
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.Emetteur",
                    Name = "Emetteur",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        /// <summary>
        /// The basket number cannot be hidden. Lots without a basket still show this column.
        /// </summary>
        public static ColumnDefinition IdPanier
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.IdPanier",
                    Name = "N° panier",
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
                    ResourceKey = "LotColumn.Etat",
                    Name = "Etat",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        /// <summary>
        /// DateCreation is one of the few columns shared by both list layouts.
        /// </summary>
        public static ColumnDefinition DateCreation
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.DateCreation",
                    Name = "Date création",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition NbNotice
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.NbNotice",
                    Name = "Nb notices",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition PoleRedacteur
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.PoleRedacteur",
                    Name = "Pole rédacteur",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition PoleScan
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.PoleScan",
                    Name = "Pole scan",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition PoleSaisie
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.PoleSaisie",
                    Name = "Pole saisie",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition DateLivraisonPrevue
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.DateLivraisonPrevue",
                    Name = "Date livraison prévue",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition DateLivraison
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.DateLivraison",
                    Name = "Date livraison",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition NbTDM
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.NbTDM",
                    Name = "Nb TDM",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        /// <summary>
        /// This column is keyed NbCouv, but its header text is "A scanner". Keep the resource key
        /// if you change the label, so that lookups by key still match.
        /// </summary>
        public static ColumnDefinition NbCouv
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.NbCouv",
                    Name = "A scanner",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition NbComm
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.NbComm",
                    Name = "Nb Comm",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        public static ColumnDefinition Flux
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.Flux",
                    Name = "Flux",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }

        /// <summary>
        /// Redacteur is the last column in both layouts and cannot be hidden. The line view model
        /// fills it from a collection of user ids.
        /// </summary>
        public static ColumnDefinition Redacteur
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "LotColumn.Redacteur",
                    Name = "Rédacteur",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
    }
}
