/*
 * Shows matière records in a virtual, paged grid and also supports export and bulk modification.
 * Each page is fetched from IMatiereService through Load, using the query, the current Sort, a
 * start index and a count. Rows are wrapped in MatiereLineViewModel, whose properties turn raw ids
 * into display text through the shared InstanceData tables. The Exportable and
 * ModificationGroupéeAble flags let a host screen turn the export and bulk-modification commands
 * off. Both commands are also disabled while the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.ClientLayer.Matiere;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search.Matiere;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class MatiereListViewModel : CommonVirtualListViewModel<MatiereQuery,
		MatiereListViewModel.MatiereLineViewModel, MatiereListData, MatiereOrderBy>
	{
		/// <summary>
		/// Ascending by Forme; the constructor assigns it before any page is loaded.
		/// </summary>
		private static readonly SortParam<MatiereOrderBy>[] m_DefaultSort =
		                         new SortParam<MatiereOrderBy>[] { new SortParam<MatiereOrderBy> { Sort = MatiereOrderBy.Forme, Descending = false } };

		/// <summary>
		/// Each entry pairs an export header with a property name on MatiereLineViewModel.
		/// </summary>
		private static readonly ExportColumn[] m_AvailableExportColumns =
		                         new[] { new ExportColumn("Forme", typeof(MatiereLineViewModel), "Libelle"),
		                         							 new ExportColumn("Categorie", typeof (MatiereLineViewModel), "Categorie"),
				                             new ExportColumn("N°Calipse", typeof(MatiereLineViewModel), "NoCalipse"),
				                             new ExportColumn("N°ObvoLio", typeof(MatiereLineViewModel), "IdNoticeObvoLio"),
				                             new ExportColumn("Source", typeof (MatiereLineViewModel), "Source"),		                             
				                             new ExportColumn("ISNI", typeof (MatiereLineViewModel), "ISNI"),
				                             new ExportColumn("ARK", typeof (MatiereLineViewModel), "ARK")};

		/// <summary>
		/// Column order is the order of the calls: details, check, then the data columns.
		/// </summary>
		public MatiereListViewModel(bool? isSingleSelect, int itemsPerCacheBlock, bool withEditBtn)
			: base(MatiereLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
		{
			Sort = m_DefaultSort;

			AddDetailsColumn();

			AddCheckColumn();

			// withEditBtn only chooses which Forme column variant leads the data columns.
			m_ColumnDefinitions.AddRange(withEditBtn ? MatiereColumn.FormeWithEdit : MatiereColumn.Forme,
				MatiereColumn.Categorie, MatiereColumn.GenreForme,
				MatiereColumn.NoCalipse, MatiereColumn.NoObvoLio, MatiereColumn.Source, MatiereColumn.ISNI, MatiereColumn.ARK,
				MatiereColumn.Statut);

			// Two columns stay frozen, plus one more when IsSingleChecked is non-null, so null
			// gives 2 and any other value gives 3.
			m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked == null ? 0 : 1);

			Exportable = true;
			ModificationGroupéeAble = true;
		}

		/// <summary>
		/// Uses 100 items per cache block.
		/// </summary>
		public MatiereListViewModel(bool? isSingleSelect, bool withEditBtn = false) : this(isSingleSelect, 100, withEditBtn)
		{
		}

		/// <summary>
		/// A new service proxy is opened and disposed for every page request.
		/// </summary>
		protected override ResultList<MatiereListData> Load(MatiereQuery query, int startIndex, int count)
		{
			try
			{
				using (var proxy = ServiceFactory.CreateService<IMatiereService>())

					return proxy.Proxy.Search(query, Sort, startIndex, count);
			}
			catch (QueryParserException ex)
			{
				// Query syntax errors go to the lighter error display, and other failures to the
				// exception dialog; both paths fall through to return null.
				UIVisualizerService.InvokeError(ex);
			}
			catch (Exception ex)
			{
				ExceptionDialogViewModel.ShowDialog(ex);
			}
			return null;
		}

		internal bool Exportable { get; set; }

		protected override bool CanExport()
		{
			// Both conditions must hold: the flag is set and at least one row is loaded.
			return Exportable && List.Count > 0;
		}

		protected override void Export()
		{
			var enumerable = new Enumerable(this);

			// The count is passed alongside the sequence so the dialog knows the total up front.
			ExportDialogViewModel.Run("MatiereList", m_AvailableExportColumns, enumerable, enumerable.Count);
		}

		internal bool ModificationGroupéeAble { get; set; }

		protected override bool CanModificationGroupee()
		{
			return ModificationGroupéeAble && List.Count > 0;
		}

		protected override void ModificationGroupee()
		{
			var enumerable = new Enumerable(this);

			// The list is reloaded only when the dialog reports that changes were applied.
			if (ModificationGroupeeDialogViewModel.Run<MatiereLineViewModel, MatiereListData>(enumerable, enumerable.Count, new ModificationGroupeeViewModel()))
			{
				RefreshList();
			}
		}

		/// <summary>
		/// The shared factory for this grid's rows; the picker uses it too.
		/// </summary>
		public class MatiereLineViewModel : CommonLineViewModel<MatiereListData>
		{
			public MatiereLineViewModel(int index, ICommand openLinkCommand, MatiereListData data)
				: base(index, openLinkCommand, data, GetRowDetails)
			{
			}

			/// <summary>
			/// Names come from the shared reference table.
			/// </summary>
			public string Categorie { get { return ClientLayer.InstanceData.Instance.Matiere.GetCategorie(Content.IdCategorie); } }

			public string GenreForme
			{
				get { return ClientLayer.InstanceData.Instance.Matiere.GetGenreForme(Content.HasGenreForme); }			  
			}

			public string Forme { get { return Content.Libelle; } }
			public string NoCalipse { get { return Content.NoCalipse; } }
			public string IdNoticeObvoLio { get { return Content.IdNoticeObvoLio; } }
			public string Source { get { return ClientLayer.InstanceData.Instance.Global.GetSource(Content.IdSource); } }
			public string ISNI { get { return Content.ISNI; } }
			public string ARK { get { return Content.ARK; } }
			/// <summary>
			/// IdStatut is cast straight to the enum, with no range check.
			/// </summary>
			public Constants.Global.Statut Statut { get { return (Constants.Global.Statut)Content.IdStatut; } }

			/// <summary>
			/// Each row's details pane is built from that row's own data.
			/// </summary>
			private static object GetRowDetails(MatiereListData data)
			{
				return new MatiereSummaryViewModel(data);
			}

			public static MatiereLineViewModel Create(int index, ICommand openLinkCommand, MatiereListData data)
			{
				return new MatiereLineViewModel(index, openLinkCommand, data);
			}
		}
	}
}
