/*
 * Supplies the grid column definitions for author lists. Each static property pairs a resource key
 * with a column Name and default visibility flags. Nothing is cached, so every read returns a new
 * ColumnDefinition that a caller can change without affecting later reads.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	public static class AuteurColumn
	{
		/// <summary>
		/// Forme and FormeWithEdit are the only columns with CanBeInvisible false, so the user
		/// cannot hide them.
		/// </summary>
		public static ColumnDefinition Forme
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.Forme", Name = "Forme", IsVisible = true, CanBeInvisible = false };		//$NON-NLS-1
			}
		}
		/// <summary>
		/// This column shares the Name "Forme" with Forme and differs only by ResourceKey. Code
		/// that looks a column up by Name cannot tell the two apart, so a grid is expected to use
		/// only one of them.
		/// </summary>
		public static ColumnDefinition FormeWithEdit
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.FormeWithEdit", Name = "Forme", IsVisible = true, CanBeInvisible = false };		//$NON-NLS-1
			}
		}
		public static ColumnDefinition Source
		{
			get
			{
                // From here down to Etat, every column is visible by default and the user may hide
                // it.
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.Source", Name = "Source", IsVisible = true, CanBeInvisible = true };			//$NON-NLS-1
			}
		}
		public static ColumnDefinition Rapproche
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.Rapproche", Name = "Rapproche", IsVisible = true, CanBeInvisible = true };	//$NON-NLS-1
			}
		}
		public static ColumnDefinition LngEcriture
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.LngEcriture", Name = "LngEcriture", IsVisible = true, CanBeInvisible = true };	//$NON-NLS-1
			}
		}
		public static ColumnDefinition LngTraduction
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.LngTraduction", Name = "LngTraduction", IsVisible = true, CanBeInvisible = true };	//$NON-NLS-1
			}
		}
		public static ColumnDefinition Nationalite
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.Nationalite", Name = "Nationalite", IsVisible = true, CanBeInvisible = true };//$NON-NLS-1
			}
		}
	
		/// <summary>
		/// NoObvoLio and NoCalipse follow the same pattern as the other identifier-like columns:
		/// visible by default and hideable.
		/// </summary>
		public static ColumnDefinition NoObvoLio
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.NoObvoLio", Name = "NoObvoLio", IsVisible = true, CanBeInvisible = true };				//$NON-NLS-1
			}
		}
		public static ColumnDefinition NoCalipse
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.NoCalipse", Name = "NoCalipse", IsVisible = true, CanBeInvisible = true };		//$NON-NLS-1
			}
		}
		public static ColumnDefinition Distinction
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.Distinction", Name = "Distinction", IsVisible = true, CanBeInvisible = true };//$NON-NLS-1
			}
		}
		public static ColumnDefinition PrixLitteraire
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.PrixLitteraire", Name = "PrixLitteraire", IsVisible = true, CanBeInvisible = true };//$NON-NLS-1
			}
		}
		public static ColumnDefinition Etat
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.Etat", Name = "Etat", IsVisible = true, CanBeInvisible = true };				//$NON-NLS-1
			}
		}

        /// <summary>
        /// Sexe and DateNaissance use the same flags as the columns around them.
        /// </summary>
        public static ColumnDefinition Sexe
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.Sexe", Name = "Sexe", IsVisible = true, CanBeInvisible = true };				//$NON-NLS-1
            }
        }
        public static ColumnDefinition DateNaissance
        {
            get
            {
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.DateNaissance", Name = "DateNaissance", IsVisible = true, CanBeInvisible = true };		//$NON-NLS-1
            }
        }
		public static ColumnDefinition DateMort
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.DateMort", Name = "DateMort", IsVisible = true, CanBeInvisible = true };		//$NON-NLS-1
			}
		}
		public static ColumnDefinition Epoque
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.Epoque", Name = "Epoque", IsVisible = true, CanBeInvisible = true };			//$NON-NLS-1
			}
		}
		public static ColumnDefinition PeriodeHistorique
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.PeriodeHistorique", Name = "PeriodeHistorique", IsVisible = true, CanBeInvisible = true };		//$NON-NLS-1
			}
		}
		public static ColumnDefinition TypeNom
		{
			get
			{
                // The Name here is "GenreNom" while the property and ResourceKey use TypeNom.
                // Anything that matches columns by Name must use "GenreNom".
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.TypeNom", Name = "GenreNom", IsVisible = true, CanBeInvisible = true };			//$NON-NLS-1
			}
		}
		public static ColumnDefinition ISNI
		{
			get
			{
				// ISNI, ARK and Statut are the only columns with IsVisible false. They start
				// hidden, and the user must turn them on.
				return new ColumnDefinition() { ResourceKey = "AuteurColumn.ISNI", Name = "ISNI", IsVisible = false, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition ARK
		{
			get
			{
                return new ColumnDefinition() { ResourceKey = "AuteurColumn.ARK", Name = "ARK", IsVisible = false, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition Statut
		{
			get
			{
				return new ColumnDefinition() { ResourceKey = "AuteurColumn.Statut", Name = "Statut", IsVisible = false, CanBeInvisible = true };
			}
		}
	}
}
