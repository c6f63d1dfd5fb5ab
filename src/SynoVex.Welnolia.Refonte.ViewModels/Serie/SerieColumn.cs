using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    /// <summary>
    /// Static class containing definitions of column to be used in serie lists.
    /// </summary>
    public static class SerieColumn
    {
        /// <summary>
        /// Gets the titre autorité.
        /// </summary>
        public static ColumnDefinition TitreAutorite
        {
            // Each getter returns a new instance, so a list may change visibility on its copy
            // without touching other lists.
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.TitreAutorite", Name = "Titre autorité", IsVisible = true, CanBeInvisible = false }; }
        }

        /// <summary>
        /// Gets the titre autorité.
        /// </summary>
        public static ColumnDefinition TitreAutoriteWithEdit
        {
            // Same header text as TitreAutorite but a separate resource key, so a template with an
            // edit button can be chosen.
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.TitreAutoriteWithEdit", Name = "Titre autorité", IsVisible = true, CanBeInvisible = false }; }
        }

        /// <summary>
        /// Gets the titre cle.
        /// </summary>
        public static ColumnDefinition TitreCle
        {
            // IsVisible gives the starting state; CanBeInvisible false marks a column the user
            // cannot hide.
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.TitreCle", Name = "Titre clé", IsVisible = false, CanBeInvisible = true }; }
        }

        /// <summary>
        /// Gets the categorie.
        /// </summary>
        public static ColumnDefinition Categorie
        {
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.Categorie", Name = "Categorie", IsVisible = true, CanBeInvisible = true }; }
        }

        /// <summary>
        /// Gets the marque.
        /// </summary>
        public static ColumnDefinition Marque
        {
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.Marque", Name = "Marque", IsVisible = true, CanBeInvisible = true }; }
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        public static ColumnDefinition Source
        {
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.Source", Name = "Source", IsVisible = false, CanBeInvisible = true }; }
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        public static ColumnDefinition Rapproche
        {
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.Rapproche", Name = "Rapproché", IsVisible = false, CanBeInvisible = true }; }
        }

        /// <summary>
        /// Gets the priodicite.
        /// </summary>
        public static ColumnDefinition Periodicite
        {
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.Periodicite", Name = "Périodicité", IsVisible = true, CanBeInvisible = true }; }
        }

        /// <summary>
        /// Gets the langue.
        /// </summary>
        public static ColumnDefinition Langue
        {
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.Langue", Name = "Langue", IsVisible = true, CanBeInvisible = true }; }
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        public static ColumnDefinition Statut
        {
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.Statut", Name = "Statut", IsVisible = true, CanBeInvisible = true }; }
        }

        /// <summary>
        /// Gets the NoObvoLio.
        /// </summary>
        public static ColumnDefinition NoObvoLio
        {
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.NoObvoLio", Name = "N°ObvoLio", IsVisible = false, CanBeInvisible = true }; }
        }

        /// <summary>
        /// Gets the No serie.
        /// </summary>
        public static ColumnDefinition NoSerie
        {
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.NoSerie", Name = "N°Série", IsVisible = true, CanBeInvisible = true }; }
        }

        /// <summary>
        /// Gets the ISSN.
        /// </summary>
        public static ColumnDefinition NoISSN
        {
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.NoISSN", Name = "N°ISSN", IsVisible = true, CanBeInvisible = true }; }
        }

        /// <summary>
        /// type de numérotation de la série
        /// </summary>
        public static ColumnDefinition TypeNumerotation
        {
            // The name is used as it is, with no accent or space, unlike the other headers.
            get { return new ColumnDefinition { ResourceKey = "SerieColumn.TypeNumerotation", Name = "TypeNumerotation", IsVisible = true, CanBeInvisible = true }; }
        }
    }
}
