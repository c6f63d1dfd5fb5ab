/*
 * Two separate enumerations, each numbered from zero; IdLot is zero in IsuVentilationType.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.Lot
{
	public enum IsuVentilationType
	{
		IdLot,
		IdDisponibilite,
		HasTDM,
		HasCouverture,
		HasCommunication,
		Distributeur,
		RaisonInaccessibilité,
		DateLivraison,
	}

	public enum LotVentilationType
	{
		IdType,
		IdEtat,
		IdPanier,
		IdUtilisateurCreation,
		IdPoleRedaction,
		DateLivraisonPrevue,
	}
}
