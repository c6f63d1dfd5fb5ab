/*
 * Supplies the column definitions of the movement grid. Each getter builds a new ColumnDefinition
 * on every access, so a caller can change one without touching another grid's copy. All ten are
 * visible and cannot be hidden, and each has a resource key under ObvoLioMouvementColumn plus a
 * display name.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
	public static class MouvementColumn
	{
		/// <summary>
		/// This key ends in Link, unlike the property name.
		/// </summary>
		public static ColumnDefinition IdMouvement
		{
			get
			{
				return new ColumnDefinition()
				{
					ResourceKey = "ObvoLioMouvementColumn.IdMouvementLink",
					Name = "N° Mouvement",
					IsVisible = true,
					CanBeInvisible = false,
				};
			}
		}

		public static ColumnDefinition IdFichier
		{
			get
			{
				return new ColumnDefinition()
				{
					ResourceKey = "ObvoLioMouvementColumn.IdFichier",
					Name = "N° fichier",
					IsVisible = true,
					CanBeInvisible = false,
				};
			}
		}

		public static ColumnDefinition NomFichier
		{
			get
			{
				return new ColumnDefinition()
				{
					ResourceKey = "ObvoLioMouvementColumn.NomFichier",
					Name = "Nom fichier",
					IsVisible = true,
					CanBeInvisible = false,
				};
			}
		}

		public static ColumnDefinition QuandImport
		{
			get
			{
				return new ColumnDefinition()
				{
					ResourceKey = "ObvoLioMouvementColumn.QuandImport",
					Name = "Import",
					IsVisible = true,
					CanBeInvisible = false,
				};
			}
		}

		public static ColumnDefinition IdNotice
		{
			get
			{
				return new ColumnDefinition()
				{
					ResourceKey = "ObvoLioMouvementColumn.IdNotice",
					Name = "Id Notice",
					IsVisible = true,
					CanBeInvisible = false,
				};
			}
		}

		public static ColumnDefinition TypeEntite
		{
			get
			{
				return new ColumnDefinition()
				{
					ResourceKey = "ObvoLioMouvementColumn.TypeEntite",
					Name = "Type entité",
					IsVisible = true,
					CanBeInvisible = false,
				};
			}
		}

		public static ColumnDefinition Etat
		{
			get
			{
				return new ColumnDefinition()
								   {
					ResourceKey = "ObvoLioMouvementColumn.Etat",
					Name = "Etat",
					IsVisible = true,
					CanBeInvisible = false,
				};
			}
		}

		public static ColumnDefinition AuteurEdit
		{
			get
			{
				return new ColumnDefinition()
				{
					ResourceKey = "ObvoLioMouvementColumn.AuteurEdit",
					Name = "AU",
					IsVisible = true,
					CanBeInvisible = false,
				};
			}
		}

		public static ColumnDefinition MatiereEdit
		{
			get
			{
				return new ColumnDefinition()
				{
					ResourceKey = "ObvoLioMouvementColumn.MatiereEdit",
					Name = "MA",
					IsVisible = true,
					CanBeInvisible = false,
				};
			}
		}

		/// <summary>
		/// A C# identifier cannot start with a digit, so the property takes an N prefix while the
		/// key and name keep 039.
		/// </summary>
		public static ColumnDefinition N039
		{
			get
			{
				return new ColumnDefinition()
				{
					ResourceKey = "ObvoLioMouvementColumn.039",
					Name = "039",
					IsVisible = true,
					CanBeInvisible = false,
				};
			}
		}
	}
}
