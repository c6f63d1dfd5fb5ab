/*
 * Six Blob VentilationType members, numbered zero to five by declaration order.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.Blob
{
	public enum VentilationType
	{
		TypeBlob,
		CategorieBlob,
		Fournisseur,
		Valise,
		Lot,
		Marque,
	}
}
