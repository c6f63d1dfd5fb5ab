/*
 * Isu VentilationType members, numbered zero to eight in declaration order.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.Isu
{
	public enum VentilationType
	{
		IdTypeLot,
		IdCategorieLot,
		IdLot,
		IdUtilisateurCreationLot,
		IdUtilisateurRedacteur,
		IdUtilisateurScan,
		DateLivraisonPrevue,
		IdIndicateurAvancement,
		RaisonInaccessibilité,
	}
}
