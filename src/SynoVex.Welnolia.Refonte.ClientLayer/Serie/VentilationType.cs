/*
 * Seven Serie VentilationType members, numbered zero to six in declaration order.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.Serie
{
	public enum VentilationType
	{
		IdCategorie,
		IdLangue,
		IdPeriodicite,
		IdSource,
		IdMarque,
		IdRapprochement,
		IdStatut,
	}
}
