using SynoVex.Welnolia.Refonte.Search;

namespace SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit
{
	/// <summary>
	/// Not a DataContract, so it is shaped by the base SortParam; Nom is the only sort key offered.
	/// </summary>
	public class ProduitSort : SortParam<ProduitSort.OrderBy>
	{
		public enum OrderBy
		{
			Nom,
			Id // the default sort of Produit/ProduitListViewModel
		}
	}
}
