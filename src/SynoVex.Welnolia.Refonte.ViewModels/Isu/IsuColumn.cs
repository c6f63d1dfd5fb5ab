/*
 * Defines the column set of the ISU list grid as static properties. Each getter pairs a resource
 * key with a column name and two flags: IsVisible for whether the column shows by default, and
 * CanBeInvisible for whether the user may hide it. Every getter builds a new ColumnDefinition on
 * each read, so a caller that changes one instance does not affect any other read.
 */
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
	public static class IsuColumn
	{
		/// <summary>
		/// Neither this column nor Indicateurs, IdIsu, EanNatif and Titre can be hidden
		/// (CanBeInvisible false).
		/// </summary>
		public static ColumnDefinition DateLivraisonPrevue
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.DateLivraisonPrevue", Name = "DateLivraisonPrevue", IsVisible = true, CanBeInvisible = false };
			}
		}
		public static ColumnDefinition Indicateurs
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Indicateurs", Name = "Indicateurs", IsVisible = true, CanBeInvisible = false };
			}
		}
		/// <summary>
		/// The Name here is "ISU", not the property name, unlike most columns in this class.
		/// </summary>
		public static ColumnDefinition IdIsu
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.IdIsu", Name = "ISU", IsVisible = true, CanBeInvisible = false };
			}
		}
		/// <summary>
		/// The Name here is "Enregistrement" rather than the property name.
		/// </summary>
		public static ColumnDefinition IdEnregistrement
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.IdEnregistrement", Name = "Enregistrement", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition EanNatif
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.EanNatif", Name = "EanNatif", IsVisible = true, CanBeInvisible = false };
			}
		}
		/// <summary>
		/// The Name here is "Accessibilité", without the "RaisonInaccessibilité" prefix that the
		/// property and resource key use.
		/// </summary>
		public static ColumnDefinition RaisonInaccessibilité
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.RaisonInaccessibilité", Name = "Accessibilité", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition Titre
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Titre", Name = "Titre", IsVisible = true, CanBeInvisible = false };
			}
		}
		public static ColumnDefinition Marque
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Marque", Name = "Marque", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition Etat
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Etat", Name = "Etat", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition Lot
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Lot", Name = "Lot", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition TypeLot
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.TypeLot", Name = "TypeLot", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition Emetteur
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Emetteur", Name = "Emetteur", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition Rédacteur
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Rédacteur", Name = "Rédacteur", IsVisible = true, CanBeInvisible = true };
			}
		}
		/// <summary>
		/// CRE and Pole are the only columns hidden by default (IsVisible false). Users can still
		/// show them because CanBeInvisible is true.
		/// </summary>
		public static ColumnDefinition CRE
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.CRE", Name = "CRE", IsVisible = false, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition Pole
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Pole", Name = "Pole", IsVisible = false, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition TypeRejet
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.TypeRejet", Name = "TypeRejet", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition Distributeur
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Distributeur", Name = "Distributeur", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition Plateforme
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Plateforme", Name = "Plateforme", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition Image
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.Image", Name = "Image", IsVisible = true, CanBeInvisible = true };
			}
		}
		public static ColumnDefinition PNB
		{
			get
			{
				return new ColumnDefinition { ResourceKey = "IsuColumn.PNB", Name = "PNB", IsVisible = true, CanBeInvisible = true };
			}
		}
	}
}
