/*
 * One member, Fournisseur, with the value zero.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.FluxAuto
{
	public enum FluxAutoVentilationType
	{
		Fournisseur,
	}
}
