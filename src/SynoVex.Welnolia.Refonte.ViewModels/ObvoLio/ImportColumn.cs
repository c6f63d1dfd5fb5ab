/*
 * Supplies the column definitions for the import report grid, one static property per column. Each
 * getter builds a fresh ColumnDefinition on every access, so a caller that changes one, such as
 * its visibility, changes only its own instance, and the next read returns the defaults again.
 * Every column here starts visible with CanBeInvisible false, its ResourceKey is "ObvoLio."
 * followed by the property name, and Name holds a default French caption.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
    public static class ImportColumn
    {
        /// <summary>
        /// IdFichier is also the field ImportAccesViewModel sorts on, ascending, before each
        /// search, so results arrive ordered by this column.
        /// </summary>
        public static ColumnDefinition IdFichier
        {
            // Two reads give two distinct objects, so ReferenceEquals(ImportColumn.IdFichier,
            // ImportColumn.IdFichier) is false; compare columns by ResourceKey or Name instead.
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.IdFichier", Name = "N° fichier", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NomFichier
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NomFichier", Name = "Nom fichier", IsVisible = true, CanBeInvisible = false }; }
        }

        /// <summary>
        /// The count columns from here down to NbNoticeSupprime are built identically and differ
        /// only in key and caption, each caption starting with "Nb".
        /// </summary>
        public static ColumnDefinition NbNotice
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNotice", Name = "Nb Notice", IsVisible = true, CanBeInvisible = false }; }
        }

        /// <summary>
        /// IsVisible and CanBeInvisible are plain values on the returned object, so a caller may
        /// override them on its own copy without changing what later reads return.
        /// </summary>
        public static ColumnDefinition NbNoticeAutoritePersonne
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeAutoritePersonne", Name = "Nb Personne", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeAutoriteCollectivite
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeAutoriteCollectivite", Name = "Nb Collectivité", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeAutoriteCongres
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeAutoriteCongres", Name = "Nb Congrès", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeAutoriteGeographique
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeAutoriteGeographique", Name = "Nb Géographique", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeAutoriteChronologique
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeAutoriteChronologique", Name = "Nb Chronologique", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeAutoriteNomCommun
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeAutoriteNomCommun", Name = "Nb Nom commun", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeAutoriteGenreForme
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeAutoriteGenreForme", Name = "Nb Genre forme", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeAutoriteSerie
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeAutoriteSerie", Name = "Nb Série", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeAutoriteOeuvre
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeAutoriteOeuvre", Name = "Nb Oeuvre", IsVisible = true, CanBeInvisible = false }; }
        }

        /// <summary>
        /// Adding a column means adding one more property in the same shape: a key of "ObvoLio."
        /// plus the property name, and a caption.
        /// </summary>
        public static ColumnDefinition NbNoticeBiblio
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeBiblio", Name = "Nb Biblio", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticePubliEnSerie
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticePubliEnSerie", Name = "Nb Publi en série", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeNouveau
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeNouveau", Name = "Nb créés", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeExistant
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeExistant", Name = "Nb maj", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeEnAttente
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeEnAttente", Name = "Nb en attente", IsVisible = true, CanBeInvisible = false }; }
        }

        public static ColumnDefinition NbNoticeSupprime
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.NbNoticeSupprime", Name = "Nb supprimées", IsVisible = true, CanBeInvisible = false }; }
        }

        /// <summary>
        /// The two time columns below are defined exactly like the counts, with no settings of
        /// their own for display.
        /// </summary>
        public static ColumnDefinition QuandLivraison
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.QuandLivraison", Name = "Livraison", IsVisible = true, CanBeInvisible = false }; }
        }

        /// <summary>
        /// QuandImport shares its name with the query field the report filters on, whose minimum
        /// defaults to two months before the screen was built.
        /// </summary>
        public static ColumnDefinition QuandImport
        {
            get { return new ColumnDefinition { ResourceKey = "ObvoLio.QuandImport", Name = "Import", IsVisible = true, CanBeInvisible = false }; }
        }
    }
}
