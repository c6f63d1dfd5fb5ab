/*
 * Defines the grid columns for oeuvre lists and a virtualised list view model that pages oeuvre
 * search results from the oeuvre service in cache blocks. The constructor picks a title column
 * variant, adds the shared columns and sets the frozen column count. Load fetches one block for
 * the current query and sort. Export and group modification both hand an Enumerable wrapper of
 * this list to a dialog, and both are enabled only when the list has lines.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
	public static class OeuvreColumn
	{
		/// <summary>
		/// Each property builds a new ColumnDefinition on every access, so changes to one list's
		/// copy do not reach other lists. Only the title variants and FluxAuto have CanBeInvisible
		/// false.
		/// </summary>
		public static ColumnDefinition TitlePaged { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.TitlePaged", Name = "Titre", IsVisible = true, CanBeInvisible = false }; } }
		public static ColumnDefinition Title { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.Title", Name = "Titre", IsVisible = true, CanBeInvisible = false }; } }
		public static ColumnDefinition TitleWithEdit { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.TitleWithEdit", Name = "Titre", IsVisible = true, CanBeInvisible = false }; } }
		public static ColumnDefinition Auteurs { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.Auteurs", Name = "Auteurs", IsVisible = true, CanBeInvisible = true }; } }
		public static ColumnDefinition Categorie { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.Categorie", Name = "Categorie", IsVisible = true, CanBeInvisible = true }; } }
		public static ColumnDefinition Type { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.Type", Name = "Type", IsVisible = true, CanBeInvisible = true }; } }
		public static ColumnDefinition Genre { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.Genre", Name = "Genre", IsVisible = true, CanBeInvisible = true }; } }
		public static ColumnDefinition NoCalipse { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.NoCalipse", Name = "N°Calipse", IsVisible = true, CanBeInvisible = true }; } }
        public static ColumnDefinition Etat { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.Etat", Name = "Etat", IsVisible = true, CanBeInvisible = true }; } }
        public static ColumnDefinition Date1erePublication { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.Date1erePublication", Name = "Date1erePublication", IsVisible = true, CanBeInvisible = true }; } }
        public static ColumnDefinition DateFinPublication { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.DateFinPublication", Name = "DateFinPublication", IsVisible = true, CanBeInvisible = true }; } }
        public static ColumnDefinition Statut { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.Statut", Name = "Statut", IsVisible = true, CanBeInvisible = true }; } }
        public static ColumnDefinition FluxAuto { get { return new ColumnDefinition { ResourceKey = "OeuvreColumn.FluxAuto", Name = "FluxAuto", IsVisible = true, CanBeInvisible = false }; } }
    }

	public class OeuvreListViewModel : CommonVirtualListViewModel<OeuvreQuery, OeuvreLineViewModel, OeuvreListData, OeuvreOrderBy>
	{
		/// <summary>
		/// Lists start sorted by title, ascending.
		/// </summary>
		private static readonly SortParam<OeuvreOrderBy>[] m_DefaultSort = { new SortParam<OeuvreOrderBy> { Sort = OeuvreOrderBy.Titre, Descending = false } };
		/// <summary>
		/// Export offers nine columns and leaves out Statut and FluxAuto; the "Genre" header reads
		/// the line's Genres property.
		/// </summary>
		private static readonly ExportColumn[] m_AvailableExportColumns =
		{
			new ExportColumn("Titre", typeof(OeuvreLineViewModel), "Titre"),
			new ExportColumn("Auteurs", typeof(OeuvreLineViewModel), "Auteurs"),
			new ExportColumn("Categorie", typeof(OeuvreLineViewModel), "Categorie"),
			new ExportColumn("Type", typeof(OeuvreLineViewModel), "Type"),
			new ExportColumn("Genre", typeof(OeuvreLineViewModel), "Genres"),
			new ExportColumn("N°Calipse", typeof(OeuvreLineViewModel), "NoCalipse"),
            new ExportColumn("Etat", typeof(OeuvreLineViewModel), "Etat"),
            new ExportColumn("Date prem. publ.", typeof(OeuvreLineViewModel), "Date1erePublication"),
            new ExportColumn("Date fin publ.", typeof(OeuvreLineViewModel), "DateFinPublication"),
        };

		public OeuvreListViewModel(bool linkToPage, bool? isSingleSelect, int itemsPerCacheBlock, bool withEditBtn)
			: base(OeuvreLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
		{
			Sort = m_DefaultSort;
			AddDetailsColumn();
			AddCheckColumn();
			// linkToPage takes priority over withEditBtn when choosing the title column: both true
			// give TitlePaged, and withEditBtn alone gives TitleWithEdit.
			m_ColumnDefinitions.AddRange(
				linkToPage ? OeuvreColumn.TitlePaged : withEditBtn ? OeuvreColumn.TitleWithEdit : OeuvreColumn.Title,
				OeuvreColumn.Auteurs,
				OeuvreColumn.Categorie,
				OeuvreColumn.Type,
				OeuvreColumn.Genre,
				OeuvreColumn.NoCalipse,
                OeuvreColumn.Etat,
                OeuvreColumn.Date1erePublication,
                OeuvreColumn.DateFinPublication,
                OeuvreColumn.Statut,
                OeuvreColumn.FluxAuto
				);
			// Example: IsSingleChecked null freezes 2 columns, and any non-null value freezes 3.
			m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked != null ? 1 : 0);
		}

		/// <summary>
		/// Uses cache blocks of 100 items.
		/// </summary>
		public OeuvreListViewModel(bool linkToPage, bool? isSingleSelect, bool withEditBtn)
			: this(linkToPage, isSingleSelect, 100, withEditBtn)
		{
		}

		protected override ResultList<OeuvreListData> Load(OeuvreQuery query, int startIndex, int count)
		{
			// Query parse errors go to the error display service and any other failure goes to the
			// exception dialog. The specific catch must stay first, because C# rejects a specific
			// catch placed after a general one.
			try
			{
				// The service holder is disposed after each block, whether or not Search throws.
				using (var serviceHolder = ServiceFactory.CreateService<IOeuvreService>())
					return serviceHolder.Proxy.Search(query, Sort, startIndex, count);
			}
			catch (QueryParserException ex)
			{
				UIVisualizerService.InvokeError(ex);
			}
			catch (System.Exception ex)
			{
				ExceptionDialogViewModel.ShowDialog(ex);
			}

			// Null is returned only after one of the catches has reported the failure.
			return null;
		}

		protected override bool CanExport()
		{
			// Export is unavailable on an empty list, and group modification uses the same test.
			return List.Count > 0;
		}

		protected override void Export()
		{
			// Enumerable wraps this list and supplies the Count passed alongside it to the dialog.
			var enumerable = new Enumerable(this);
			ExportDialogViewModel.Run("OeuvreList", m_AvailableExportColumns, enumerable, enumerable.Count);
		}

		protected override bool CanModificationGroupee()
		{
			return List.Count > 0;
		}

		protected override void ModificationGroupee()
		{
			var enumerable = new Enumerable(this);
			// The list is refreshed only when Run returns true.
			if (ModificationGroupeeDialogViewModel.Run<OeuvreLineViewModel, OeuvreListData>(enumerable, enumerable.Count, new ModificationGroupeeViewModel()))
				RefreshList();
		}
	}
}
