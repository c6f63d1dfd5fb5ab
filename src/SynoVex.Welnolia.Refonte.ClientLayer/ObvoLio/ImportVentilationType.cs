namespace SynoVex.Welnolia.Refonte.ClientLayer.ObvoLio
{
	/// <summary>
	/// Breakdown categories for ObvoLio import search results.
	/// </summary>
	public enum ImportVentilationType
	{
		Fournisseur,
	}
}
