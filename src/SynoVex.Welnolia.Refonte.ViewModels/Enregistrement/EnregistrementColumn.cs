/*
 * Defines the catalogue of columns for the enregistrement grid as read-only static properties.
 * Each one builds a ColumnDefinition with a resource key of the form
 * "EnregistrementColumn.<property name>", a French label in Name, a default visibility and a flag
 * saying whether the user may hide it. EnregistrementListViewModel adds all 29 of them to its
 * column definitions in the order they are declared here. Each getter uses "=>" with "new", so
 * every read returns a separate object, and changing a definition taken from here never alters
 * what the next caller receives.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// There are 16 columns shown by default and 13 hidden by default, and only Title has
    /// CanBeInvisible set to false.
    /// </summary>
    public static class EnregistrementColumn
    {
        /// <summary>
        /// Title is the one column the user can never hide, because it alone has CanBeInvisible
        /// false.
        /// </summary>
        public static ColumnDefinition Title => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Title", Name = "Titre", IsVisible = true, CanBeInvisible = false };
        public static ColumnDefinition Couverture => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Couverture", Name = "Couverture", IsVisible = true, CanBeInvisible = true};
        public static ColumnDefinition Format => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Format", Name = "Format", IsVisible = true, CanBeInvisible = true};
        public static ColumnDefinition Auteur => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Auteur", Name = "Auteur", IsVisible = true, CanBeInvisible = true};
        public static ColumnDefinition Marque => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Marque", Name = "Marque", IsVisible = true, CanBeInvisible = true};
        public static ColumnDefinition Serie => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Serie", Name = "Série", IsVisible = true, CanBeInvisible = true};
        public static ColumnDefinition NumerosPartie => new ColumnDefinition { ResourceKey = "EnregistrementColumn.NumerosPartie", Name = "N° de partie", IsVisible = true, CanBeInvisible = true};
        public static ColumnDefinition Ean => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Ean", Name = "EAN", IsVisible = true, CanBeInvisible = true};
        /// <summary>
        /// Isbn and Isbn13 start hidden while Ean stays visible, and CanBeInvisible is true on all
        /// three, so the user can still toggle each of them.
        /// </summary>
        public static ColumnDefinition Isbn => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Isbn", Name = "ISBN", IsVisible = false, CanBeInvisible = true};
        public static ColumnDefinition Isbn13 => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Isbn13", Name = "ISBN-13", IsVisible = false, CanBeInvisible = true};
        public static ColumnDefinition DateParut => new ColumnDefinition { ResourceKey = "EnregistrementColumn.DateParut", Name = "Date de parution", IsVisible = true, CanBeInvisible = true};
        public static ColumnDefinition Dispo => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Dispo", Name = "Disponibilité", IsVisible = true, CanBeInvisible = true};
        public static ColumnDefinition Distributeur => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Distributeur", Name = "Distributeur", IsVisible = true, CanBeInvisible = true};
        public static ColumnDefinition CodesDistributeur => new ColumnDefinition { ResourceKey = "EnregistrementColumn.CodesDistributeur", Name = "CodesDistributeur", IsVisible = false, CanBeInvisible = true};
        public static ColumnDefinition IdUtilisateurSuiviPar => new ColumnDefinition { ResourceKey = "EnregistrementColumn.IdUtilisateurSuiviPar", Name = "IdUtilisateurSuiviPar", IsVisible = true, CanBeInvisible = true};
        public static ColumnDefinition Prix => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Prix", Name = "Prix", IsVisible = true, CanBeInvisible = true };
        public static ColumnDefinition NoCalipse => new ColumnDefinition { ResourceKey = "EnregistrementColumn.NoCalipse", Name = "N°Calipse", IsVisible = true, CanBeInvisible = true};
        /// <summary>
        /// The property, the resource key and the label differ here. The key keeps the accented
        /// property name RaisonInaccessibilité while Name reads "Accessibilité", so a lookup by key
        /// must use the accented spelling.
        /// </summary>
        public static ColumnDefinition RaisonInaccessibilité => new ColumnDefinition { ResourceKey = "EnregistrementColumn.RaisonInaccessibilité", Name = "Accessibilité", IsVisible = true, CanBeInvisible = true };
        public static ColumnDefinition Etat => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Etat", Name = "Etat", IsVisible = true, CanBeInvisible = true };
        /// <summary>
        /// Every column from Genre through PNB is hidden by default, but the user can show any of
        /// them.
        /// </summary>
        public static ColumnDefinition Genre => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Genre", Name = "Genre", IsVisible = false, CanBeInvisible = true };
        public static ColumnDefinition Public => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Public", Name = "Public", IsVisible = false, CanBeInvisible = true };
        public static ColumnDefinition Theme => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Theme", Name = "Thème", IsVisible = false, CanBeInvisible = true};
        public static ColumnDefinition DeweyCodes => new ColumnDefinition { ResourceKey = "EnregistrementColumn.DeweyCodes", Name = "Codes Dewey", IsVisible = false, CanBeInvisible = true};
        public static ColumnDefinition DeweyLHCodes => new ColumnDefinition { ResourceKey = "EnregistrementColumn.DeweyLHCodes", Name = "Codes DeweyLH", IsVisible = false, CanBeInvisible = true};
        public static ColumnDefinition ClilFel => new ColumnDefinition { ResourceKey = "EnregistrementColumn.ClilFel", Name = "CLIL Fel", IsVisible = false, CanBeInvisible = true};
        /// <summary>
        /// The property name and resource key are both accented, so any code that refers to either
        /// must match that spelling exactly.
        /// </summary>
        public static ColumnDefinition ClilCalculé => new ColumnDefinition { ResourceKey = "EnregistrementColumn.ClilCalculé", Name = "CLIL calculée", IsVisible = false, CanBeInvisible = true};
        public static ColumnDefinition Thema => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Thema", Name = "Thema", IsVisible = false, CanBeInvisible = true};
        public static ColumnDefinition Qualificatif => new ColumnDefinition { ResourceKey = "EnregistrementColumn.Qualificatif", Name = "Qualificatif", IsVisible = false, CanBeInvisible = true};
        public static ColumnDefinition PNB => new ColumnDefinition { ResourceKey = "EnregistrementColumn.PNB", Name = "PNB", IsVisible = false, CanBeInvisible = true};
    }
}
