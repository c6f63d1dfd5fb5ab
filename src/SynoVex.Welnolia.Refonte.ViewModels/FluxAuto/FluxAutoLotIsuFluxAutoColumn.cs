/*
 * Supplies the grid column definitions for flux-auto ISU lot lines. Each property builds a new
 * ColumnDefinition on every read. Every resource key is the class name, a dot, then the property
 * name; Name usually matches the property but not always. EanNatif is the only column that cannot
 * be hidden. Serie, ISSN and NoCalipse are the only columns that start hidden; all the others
 * start visible and can be hidden.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public static class FluxAutoLotIsuFluxAutoColumn
    {
        /// <summary>
        /// The only definition with CanBeInvisible false. Its Name EANNatif also differs in case
        /// from the property name, so a lookup by Name sees EANNatif, not EanNatif.
        /// </summary>
        public static ColumnDefinition EanNatif
        {
            get
            {
                // A new object per read gives callers independent instances. Setting IsVisible on
                // one result leaves the next read at the defaults written here.
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.EanNatif",
                    Name = "EANNatif",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }

        /// <summary>
        /// Starts a run of definitions that are visible and hideable. IdIsu, EANs, Image and every
        /// definition after them up to Distributeur share these two flag values.
        /// </summary>
        public static ColumnDefinition IdIsu
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.IdIsu",
                    Name = "IdIsu",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// EANs keeps the same casing in its key and Name, unlike EanNatif above.
        /// </summary>
        public static ColumnDefinition EANs
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.EANs",
                    Name = "EANs",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        public static ColumnDefinition Image
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Image",
                    Name = "Image",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// Disponibilite, Date and Argumentaire follow the common pattern: the property name is
        /// used in both the key and Name.
        /// </summary>
        public static ColumnDefinition Disponibilite
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Disponibilite",
                    Name = "Disponibilite",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        public static ColumnDefinition Date
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Date",
                    Name = "Date",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        public static ColumnDefinition Argumentaire
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Argumentaire",
                    Name = "Argumentaire",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// TitreLink and Titre both carry Name Titre and differ only in resource key. A lookup by
        /// Name alone cannot tell them apart.
        /// </summary>
        public static ColumnDefinition TitreLink
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.TitreLink",
                    Name = "Titre",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// Same Name as TitreLink; the resource key is what distinguishes the two definitions.
        /// </summary>
        public static ColumnDefinition Titre
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Titre",
                    Name = "Titre",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// Auteur, Prix and Marque reuse their property names as Name and share the visible,
        /// hideable flags.
        /// </summary>
        public static ColumnDefinition Auteur
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Auteur",
                    Name = "Auteur",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        public static ColumnDefinition Prix
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Prix",
                    Name = "Prix",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }        
        public static ColumnDefinition Marque
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Marque",
                    Name = "Marque",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// UtilisateurCreation and UtilisateurSuiviPar follow the same key and Name pattern, each
        /// matching its own property name.
        /// </summary>
        public static ColumnDefinition UtilisateurCreation
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.UtilisateurCreation",
                    Name = "UtilisateurCreation",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        public static ColumnDefinition UtilisateurSuiviPar
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.UtilisateurSuiviPar",
                    Name = "UtilisateurSuiviPar",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// Flux and Distributeur close the run of visible, hideable columns that began with IdIsu.
        /// </summary>
        public static ColumnDefinition Flux
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Flux",
                    Name = "Flux",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        public static ColumnDefinition Distributeur
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Distributeur",
                    Name = "Distributeur",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// First of three definitions with IsVisible false. Like the other optional columns, Serie,
        /// ISSN and NoCalipse keep CanBeInvisible true.
        /// </summary>
        public static ColumnDefinition Serie
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Serie",
                    Name = "Serie",
                    IsVisible = false,
                    CanBeInvisible = true

                };
            }
        }
        /// <summary>
        /// Same flag values as Serie: not visible by default, hideable.
        /// </summary>
        public static ColumnDefinition ISSN
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.ISSN",
                    Name = "ISSN",
                    IsVisible = false,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// Last definition with IsVisible false; NoLot after it returns to visible.
        /// </summary>
        public static ColumnDefinition NoCalipse
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.NoCalipse",
                    Name = "NoCalipse",
                    IsVisible = false,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// Visible by default again, like the columns before Serie. NoLot and Format share these
        /// flags.
        /// </summary>
        public static ColumnDefinition NoLot
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.NoLot",
                    Name = "NoLot",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        public static ColumnDefinition Format
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.Format",
                    Name = "Format",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
        /// <summary>
        /// The key keeps the accented property name RaisonInaccessibilité, while Name is
        /// Accessibilité. Here the two identifiers differ in both wording and spelling.
        /// </summary>
        public static ColumnDefinition RaisonInaccessibilité
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoLotIsuFluxAutoColumn.RaisonInaccessibilité",
                    Name = "Accessibilité",
                    IsVisible = true,
                    CanBeInvisible = true
                };
            }
        }
    }
}    
