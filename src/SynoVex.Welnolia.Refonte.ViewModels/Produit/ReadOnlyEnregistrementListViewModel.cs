/*
 * Shows the stored records of one product result as a read-only, paged grid. Each page is fetched
 * from the product service by result id and start index. The total count is seeded from the
 * result's selected count and then replaced by whatever each page load reports. Column sorting is
 * disabled, and export is offered only once the list holds rows.
 */
using System;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.Produit
{
	public class ReadOnlyEnregistrementListViewModel : TitledViewModel
	{
		public ReadOnlyEnregistrementListViewModel(int idResultatProduit, int selectedCount)
		{
			m_List = new ReadOnlyListViewModel(idResultatProduit, selectedCount);
		}

		private readonly ReadOnlyListViewModel m_List;

		public ReadOnlyListViewModel List
		{
			get { return m_List; }
		}

		public class ReadOnlyListViewModel : CommonVirtualListViewModel<EnregistrementLineViewModel, EnregistrementListData>
		{
			public ReadOnlyListViewModel(int idResultatProduit, int totalCount)
				: base(EnregistrementLineViewModel.Create, false, 100)
			{
				// Load ignores the sort and filter arguments, so user sorting is turned off to
				// match.
				CanUserSortColumns = false;
				m_IdResultatProduit = idResultatProduit;
				AddCheckColumn();

				m_ColumnDefinitions.AddRange(new ColumnDefinition[]
					{
						EnregistrementColumn.Title,
						EnregistrementColumn.Couverture,
						EnregistrementColumn.Format,
						EnregistrementColumn.Auteur,
						EnregistrementColumn.Marque,
						EnregistrementColumn.Serie,
						EnregistrementColumn.NumerosPartie,
						EnregistrementColumn.Ean,
						EnregistrementColumn.Isbn,
						EnregistrementColumn.Isbn13,
						EnregistrementColumn.DateParut,
						EnregistrementColumn.Dispo,
						EnregistrementColumn.Distributeur,
						EnregistrementColumn.Prix,
						EnregistrementColumn.NoCalipse,
						EnregistrementColumn.Etat,
						EnregistrementColumn.Genre,
						EnregistrementColumn.Public,
						EnregistrementColumn.Theme
					});
				
				// Freezes the first two columns, plus one more when IsSingleChecked has a value;
				// for example, a value there gives 3.
				m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked.HasValue ? 1 : 0);

				// Seeded before any page is loaded so the grid can be sized up front.
				TotalCount = totalCount;
			}

			private readonly int m_IdResultatProduit;

			protected override int Load(SortDescriptionCollection sortDescriptionCollection, Predicate<object> filter,
										EnregistrementLineViewModel[] data, int startIndex)
			{
				try
				{
					ResultList<EnregistrementListData> enregData;
			
					using (var service = ServiceFactory.CreateService<IProduitService>())
					{
						// Requests one cache block of NumItemsPerCacheBlock items starting at
						// startIndex.
						enregData = service.Proxy.Load(m_IdResultatProduit, startIndex, List.NumItemsPerCacheBlock);
					}
					// The count returned by CreateLines becomes both the new TotalCount and the
					// return value.
					return TotalCount = CreateLines(data, enregData);
				}
				catch (Exception e)
				{
					// On failure an error dialog is shown, no rows are filled, and the previous
					// TotalCount is returned.
					ExceptionDialogViewModel.ShowDialog(e);
				}
				return TotalCount;
			}

			protected override bool CanExport()
			{
				// Export is available only when the list has at least one item.
				return List.Count > 0;
			}

			protected override void Export()
			{
				EnregistrementListExportUtils.Export(this);
			}
		}
	}
}
