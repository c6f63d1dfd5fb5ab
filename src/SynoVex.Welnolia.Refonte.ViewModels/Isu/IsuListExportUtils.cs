/*
 * Exports the ISU list through the shared export dialog. Export wraps the virtual list in its
 * Enumerable adapter and passes it to the dialog with its count, under the key "IsuList". The
 * dialog receives the fixed table of columns available for export.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
	public static class IsuListExportUtils
	{
		public static void Export(CommonVirtualListViewModel<IsuLineViewModel, IsuListData> list)
		{
			// The enumerable's count is passed with it, so the dialog knows the row total without
			// walking the list first.
			var enumerable = new CommonVirtualListViewModel<IsuLineViewModel, IsuListData>.Enumerable(list);
			ExportDialogViewModel.Run("IsuList", m_AvailableExportColumns, enumerable, enumerable.Count);
		}

		/// <summary>
		/// Each entry pairs a header label with the name of an IsuLineViewModel property, given as
		/// a string. Renaming one of those properties does not update this table.
		/// </summary>
		private static readonly ExportColumn[] m_AvailableExportColumns =
			{
				new ExportColumn("Date livraison prevue", typeof (IsuLineViewModel), "DateLivraisonPrevue"),
				new ExportColumn("No Isu", typeof (IsuLineViewModel), "NoCalipse"),
				new ExportColumn("No Enregistrement", typeof (IsuLineViewModel), "EnregistrementNoCalipse"),
				new ExportColumn("Ean Natif", typeof (IsuLineViewModel), "EanNatif"),
				new ExportColumn("Accessibilité", typeof (IsuLineViewModel), "RaisonInaccessibilitéAsString"),
				new ExportColumn("Titre", typeof (IsuLineViewModel), "Titre"),
				new ExportColumn("Marque", typeof (IsuLineViewModel), "Marques"),
				new ExportColumn("Etat", typeof (IsuLineViewModel), "Etat"),
				new ExportColumn("Lot", typeof (IsuLineViewModel), "Lot"),
				new ExportColumn("Type lot", typeof (IsuLineViewModel), "TypeLot"),
				new ExportColumn("Emetteur", typeof (IsuLineViewModel), "Emetteur"),
				new ExportColumn("Rédacteur", typeof (IsuLineViewModel), "Rédacteur"),
				new ExportColumn("CRE", typeof (IsuLineViewModel), "CRE"),
				new ExportColumn("Pole", typeof (IsuLineViewModel), "Pole"),
				new ExportColumn("Image", typeof (IsuLineViewModel), "ImageExport")
			};
	}
}
