/*
 * Read-only preview of a single product result, passing its counts and date range straight through
 * from the model. The result type is shown as its label, and the selected count is flagged as
 * present only for the random type.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Produit
{
	public class ResultatApercuViewModel : ViewModelBase
	{
		private readonly ProduitResultat m_ProduitResultat;

		public ResultatApercuViewModel(ProduitResultat produitResultat)
		{
			m_ProduitResultat = produitResultat;
		}

		public int TotalCount
		{
			get { return m_ProduitResultat.TotalCount; }
		}

		public int TotalCountInRange
		{
			get { return m_ProduitResultat.TotalCountInRange; }
		}

		public int SelectedCount
		{
			get { return m_ProduitResultat.SelectedCount; }
		}

		public bool HasSelectedCount
		{
			// Only the random result type carries a selected count, matching the type that needs MaxItems
			// in the settings.
			get { return m_ProduitResultat.IdTypeResultat == Constants.Produit.TypeResultat.IdAleatoire; }
		}

		public DateTime MinDateRange
		{
			get { return m_ProduitResultat.MinDateRange; }
		}

		public DateTime MaxDateRange
		{
			get { return m_ProduitResultat.MaxDateRange; }
		}

		public string TypeResultatLibelle
		{
			// The label is looked up in the same result-type table the settings use.
			get { return ProduitTableData.TypeResultat.GetLibelle(m_ProduitResultat.IdTypeResultat); }
		}
	}
}
