/*
 * Supplies the column definitions for a grid of lot items, each under a fixed name that pairs a
 * resource key with a column name and two visibility flags. Every property builds a new
 * ColumnDefinition on each read rather than handing out a shared one. A caller that changes
 * IsVisible on one instance therefore leaves the defaults seen by other grids untouched. Most
 * columns start visible and may be hidden, with the exceptions noted on them.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    using SynoVex.Utility.ViewModels.GridColumns;

    public static class LotIsuColumn
    {
        #region Public Properties

        /// <summary>
        /// EanNatif is the only column here with CanBeInvisible false, so it is meant to stay shown
        /// whatever the user picks.
        /// </summary>
        public static ColumnDefinition EanNatif
        {
            get
            {
                // A new instance per read means every grid that asks gets its own column state;
                // caching this in a static field would make visibility changes leak between grids.
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.EanNatif", Name = "EANNatif", IsVisible = true, CanBeInvisible = false };
            }
        }

        public static ColumnDefinition IdIsu
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.IdIsu", Name = "IdIsu", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition EANs
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.EANs", Name = "EANs", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition Image
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.Image", Name = "Image", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition Disponibilite
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.Disponibilite", Name = "Disponibilite", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition Date
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.Date", Name = "Date", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition Argumentaire
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.Argumentaire", Name = "Argumentaire", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition TDM
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.TDM", Name = "TDM", IsVisible = true, CanBeInvisible = true };
            }
        }

        /// <summary>
        /// TitreLink and Titre both use the column name "Titre" and differ only by resource key. A
        /// grid should use one or the other, since code that looks columns up by Name cannot tell
        /// them apart.
        /// </summary>
        public static ColumnDefinition TitreLink
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.TitreLink", Name = "Titre", IsVisible = true, CanBeInvisible = true };
            }
        }

        /// <summary>
        /// Same Name as TitreLink; see there before using both in one grid.
        /// </summary>
        public static ColumnDefinition Titre
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.Titre", Name = "Titre", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition Auteur
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.Auteur", Name = "Auteur", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition Prix
        {
            get
            {
                // The parentheses after the type make no difference: the object initializer runs
                // the same way with or without them.
                return new ColumnDefinition() { ResourceKey = "LotIsuColumn.Prix", Name = "Prix", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition HasTDM
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "LotIsuColumn.HasTDM", Name = "HasTDM", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition HasCouverture
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "LotIsuColumn.HasCouverture", Name = "HasCouverture", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition HasCommunication
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "LotIsuColumn.HasCommunication", Name = "HasCommunication", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition Marque
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "LotIsuColumn.Marque", Name = "Marque", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition UtilisateurCreation
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "LotIsuColumn.UtilisateurCreation", Name = "UtilisateurCreation", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition UtilisateurSuiviPar
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.UtilisateurSuiviPar", Name = "UtilisateurSuiviPar", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition Flux
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.Flux", Name = "Flux", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition Distributeur
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.Distributeur", Name = "Distributeur", IsVisible = true, CanBeInvisible = true };
            }
        }

        /// <summary>
        /// Serie, ISSN and NoCalipse are the only definitions that start with IsVisible false. They
        /// are offered in the grid but hidden until the user turns them on.
        /// </summary>
        public static ColumnDefinition Serie
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "LotIsuColumn.Serie", Name = "Serie", IsVisible = false, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition ISSN
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "LotIsuColumn.ISSN", Name = "ISSN", IsVisible = false, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition NoCalipse
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "LotIsuColumn.NoCalipse", Name = "NoCalipse", IsVisible = false, CanBeInvisible = true };
            }
        }

        /// <summary>
        /// Visible by default, unlike NoCalipse above it.
        /// </summary>
        public static ColumnDefinition NoLot
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "LotIsuColumn.NoLot", Name = "NoLot", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition Format
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.Format", Name = "Format", IsVisible = true, CanBeInvisible = true };
            }
        }

        /// <summary>
        /// The resource key keeps the property name "RaisonInaccessibilité", but the column Name is
        /// "Accessibilité", so lookups by Name must use the latter.
        /// </summary>
        public static ColumnDefinition RaisonInaccessibilité
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.RaisonInaccessibilité", Name = "Accessibilité", IsVisible = true, CanBeInvisible = true };
            }
        }

        /// <summary>
        /// Like most definitions here, the column name matches the property and the key suffix
        /// exactly; only TitreLink and RaisonInaccessibilité break that pattern.
        /// </summary>
        public static ColumnDefinition IsScanDirect
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.IsScanDirect", Name = "IsScanDirect", IsVisible = true, CanBeInvisible = true };
            }
        }

        public static ColumnDefinition QuandLivraisonPrevu
        {
            get
            {
                return new ColumnDefinition { ResourceKey = "LotIsuColumn.QuandLivraisonPrevu", Name = "QuandLivraisonPrevu", IsVisible = true, CanBeInvisible = true };
            }
        }

        #endregion
    }
}
