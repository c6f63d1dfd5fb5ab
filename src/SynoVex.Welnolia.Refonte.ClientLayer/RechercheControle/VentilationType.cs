/*
 * Two members: IdMarque is zero and IdSerie is one.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.RechercheControle
{
	public enum VentilationType
	{
		IdMarque,
		IdSerie,
	}
}
