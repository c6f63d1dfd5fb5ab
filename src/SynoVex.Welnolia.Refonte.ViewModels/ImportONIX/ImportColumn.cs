/*
 * Supplies the column definitions for the ONIX import grid. Each static property builds and
 * returns a new ColumnDefinition with a resource key, a default French header, and flags that keep
 * the column shown and stop the user from hiding it. Every getter creates a fresh object, so a
 * grid that changes one definition does not affect another grid that reads the same property.
 * ImportListViewModel adds all of them in one call, and that call sets the column order, not the
 * order here.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	public static class ImportColumn
	{
		/// <summary>
		/// File number column, the first data column that ImportListViewModel adds after its check
		/// column.
		/// </summary>
		public static ColumnDefinition IdFichier
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.IdFichier",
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
					ResourceKey = "ImportONIXColumn.NomFichier",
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
					ResourceKey = "ImportONIXColumn.Fournisseur",
					Name = "Fournisseur",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}

		public static ColumnDefinition NbEAN
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.NbEAN",
					Name = "Nb EAN",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}

		/// <summary>
		/// The header reads as EANs created, while the sibling NbEANExistant column reads as EANs
		/// updated.
		/// </summary>
		public static ColumnDefinition NbEANNouveau
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.NbEANNouveau",
					Name = "Nb EAN créés",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}

		public static ColumnDefinition NbEANExistant
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.NbEANExistant",
					Name = "Nb EAN maj",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}
		/// <summary>
		/// These are the rejected counterparts of the created and updated counts. The row view
		/// model opens each of the four EAN groups as a lot only when its count is above zero.
		/// </summary>
		public static ColumnDefinition NbEANNouveauRejet
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.NbEANNouveauRejet",
					Name = "Nb EAN créés rejet",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}
		public static ColumnDefinition NbEANExistantRejet
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.NbEANExistantRejet",
					Name = "Nb EAN maj rejet",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}
		public static ColumnDefinition NbEANEnAttente
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.NbEANEnAttente",
					Name = "Nb EAN en attente",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}
		public static ColumnDefinition NbNonVisible
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.NbNonVisible",
					Name = "Non visible",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}
		/// <summary>
		/// Three feuilletage counts follow, for downloaded, updated and deleted, each with an
		/// abbreviated header.
		/// </summary>
		public static ColumnDefinition NbFeuilletageTéléchargé
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.NbFeuilletageTéléchargé",
					Name = "Nb feuill. créé",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}
		public static ColumnDefinition NbFeuilletageMAJ
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.NbFeuilletageMAJ",
					Name = "Nb feuill. MAJ",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}
		public static ColumnDefinition NbFeuilletageSupprimé
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.NbFeuilletageSupprimé",
					Name = "Nb feuill. Suppr",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}
		/// <summary>
		/// Delivery and import columns close the list; QuandImport is also the default sort key of
		/// ImportListViewModel.
		/// </summary>
		public static ColumnDefinition QuandLivraison
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.QuandLivraison",
					Name = "Livraison",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}
		public static ColumnDefinition QuandImport
		{
			get
			{
				return new ColumnDefinition
				{
					ResourceKey = "ImportONIXColumn.QuandImport",
					Name = "Import",
					IsVisible = true,
					CanBeInvisible = false
				};
			}
		}
	}
}
