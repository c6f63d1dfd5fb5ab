/*
 * Four separate enumerations in which Fournisseur is zero in each, while shared names such as
 * Marque take a different value in each.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.ImportONIX
{
	public enum ImportVentilationType
	{
		Fournisseur,
	}

	public enum RejetVentilationType
	{
		Fournisseur,
		Fichier,
		Marque,
		Format,
		PNB,
		Lot,
		TypeRejet
	}

	public enum SuppressionVentilationType
	{
		Fournisseur,
		Marque,
		Format
	}

	public enum MouvementVentilationType
	{
		Fournisseur,
		Etat,
		Fichier,
		Marque,
		Format,
		PNB,
	}

}
