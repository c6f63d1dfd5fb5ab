/*
 * Paged grid of ONIX imports. The constructor sets the default sort, the check column, the column
 * list and the frozen count. The base class then calls Load for each cache block, which asks the
 * import service for one page of matching imports. Each row is an ImportLineViewModel whose links
 * open the four EAN lots of its import.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	public class ImportListViewModel : CommonVirtualListViewModel<ImportQuery, ImportListViewModel.ImportLineViewModel, ImportListData, ImportOrderBy>
	{
		/// <summary>
		/// The default order is by QuandImport, oldest first, since Descending is false.
		/// </summary>
		private static readonly SortParam<ImportOrderBy>[] m_DefaultSort = new[] { new SortParam<ImportOrderBy>{ Sort = ImportOrderBy.QuandImport, Descending = false } };
	
		public ImportListViewModel( bool? isSingleSelect, int itemsPerCacheBlock )
			: base( ImportLineViewModel.Create, isSingleSelect, itemsPerCacheBlock )
		{
			Sort = m_DefaultSort;

			AddCheckColumn();
			
			m_ColumnDefinitions.AddRange( ImportColumn.IdFichier,
										  ImportColumn.NomFichier,
										  ImportColumn.Fournisseur,
										  ImportColumn.NbEAN,
										  ImportColumn.NbEANNouveau,
										  ImportColumn.NbEANExistant,
										  ImportColumn.NbEANNouveauRejet,
										  ImportColumn.NbEANExistantRejet,
										  ImportColumn.NbEANEnAttente,
										  ImportColumn.NbNonVisible,
										  ImportColumn.NbFeuilletageTéléchargé,
										  ImportColumn.NbFeuilletageMAJ,
										  ImportColumn.NbFeuilletageSupprimé,
										  ImportColumn.QuandLivraison,
										  ImportColumn.QuandImport );
			// Two frozen columns, plus one when IsSingleChecked has a value, e.g. 2 + 1 = 3.
			m_ColumnDefinitions.FrozenColumnCount = 2 + ( IsSingleChecked.HasValue ? 1 : 0 );
		}

		/// <summary>
		/// Defaults to cache blocks of 100 rows.
		/// </summary>
		public ImportListViewModel( bool? isSingleSelect )
			: this( isSingleSelect, 100 )
		{
		}

		/// <summary>
		/// Returns up to count rows starting at startIndex, using the current Sort. Query parse
		/// errors go to the error visualizer and any other exception goes to the exception dialog.
		/// In both cases null is returned to the base class.
		/// </summary>
		protected override ResultList<ImportListData> Load( ImportQuery query, int startIndex, int count )
		{
			try
			{
				using( var service = ServiceFactory.CreateService<IImportONIXService>() )
				{

					// The service also ventilates the results, ordered by count, but only the row
					// list is kept here.
					return service.Proxy.SearchAndVentilateImport( query, Sort, startIndex, count, Search.VentilateOrderBy.Count ).ResultList;
				}
			}
			catch( QueryParserException ex )
			{
				UIVisualizerService.InvokeError( ex );
			}
			catch( Exception ex )
			{
				ExceptionDialogViewModel.ShowDialog( ex );
			}
			return null;
		}

		/// <summary>
		/// Row view model; Content is the ImportListData of the row.
		/// </summary>
		public class ImportLineViewModel : CommonLineViewModel<ImportListData>
		{
			public ICommand OpenLotNouveauLinkCommand
			{
				get; 
				set;
			}
			public ICommand OpenLotExistantLinkCommand
			{
				get;
				set;
			}
			public ICommand OpenLotNouveauRejetLinkCommand
			{
				get;
				set;
			}
			public ICommand OpenLotExistantRejetLinkCommand
			{
				get;
				set;
			}
			/// <summary>
			/// Each lot link is paired with a Can method, so the link is disabled while its lot
			/// count is zero.
			/// </summary>
			public ImportLineViewModel( int index, ICommand openLinkCommand, ImportListData data )
				: base( index, openLinkCommand, data, GetRowDetails )
			{
				OpenLotNouveauLinkCommand = new DelegateCommand( OpenLotNouveau, CanOpenLotNouveau );
				OpenLotExistantLinkCommand = new DelegateCommand( OpenLotExistant, CanOpenLotExistant );
				OpenLotNouveauRejetLinkCommand = new DelegateCommand( OpenLotNouveauRejet, CanOpenLotNouveauRejet );
				OpenLotExistantRejetLinkCommand = new DelegateCommand( OpenLotExistantRejet, CanOpenLotExistantRejet );
			}

			/// <summary>
			/// Import rows have no detail panel.
			/// </summary>
			private static object GetRowDetails( ImportListData data )
			{
				return null;
			}

			/// <summary>
			/// Factory passed to the base constructor to build rows.
			/// </summary>
			public static ImportLineViewModel Create( int index, ICommand openLinkCommand, ImportListData data )
			{
				return new ImportLineViewModel( index, openLinkCommand, data );
			}

			/// <summary>
			/// Opens the lot fiche through the global command, using the lot id held in the row's
			/// NbEANNouveau. The three methods below do the same for the other lots.
			/// </summary>
			public void OpenLotNouveau()
			{
				GlobalCommands.CreateEntityFicheCommand.Execute( new EntiteReference( Constants.Global.TypeEntite.IdLot,Content.NbEANNouveau.Id ) );
			}
			/// <summary>
			/// A count of 0, for example an import that created no EAN, disables the link.
			/// </summary>
			public bool CanOpenLotNouveau()
			{
				return Content.NbEANNouveau.Count > 0;
			}
			public void OpenLotExistant()
			{
				GlobalCommands.CreateEntityFicheCommand.Execute( new EntiteReference( Constants.Global.TypeEntite.IdLot, Content.NbEANExistant.Id ) );
			}
			public bool CanOpenLotExistant()
			{
				return Content.NbEANExistant.Count > 0;
			}
			public void OpenLotNouveauRejet()
			{
				GlobalCommands.CreateEntityFicheCommand.Execute( new EntiteReference( Constants.Global.TypeEntite.IdLot, Content.NbEANNouveauRejet.Id ) );
			}
			public bool CanOpenLotNouveauRejet()
			{
				return Content.NbEANNouveauRejet.Count > 0;
			}
			public void OpenLotExistantRejet()
			{
				GlobalCommands.CreateEntityFicheCommand.Execute( new EntiteReference( Constants.Global.TypeEntite.IdLot, Content.NbEANExistantRejet.Id ) );
			}
			public bool CanOpenLotExistantRejet()
			{
				return Content.NbEANExistantRejet.Count > 0;
			}

			/// <summary>
			/// Resolved through the supplier list of InstanceData from the row's IdFournisseur.
			/// </summary>
			public string FournisseurLibelle
			{
				get
				{
					return InstanceData.Instance.Systeme.Fournisseur.GetLibelle( Content.IdFournisseur );
				}
			}
			
		}
	}
}
