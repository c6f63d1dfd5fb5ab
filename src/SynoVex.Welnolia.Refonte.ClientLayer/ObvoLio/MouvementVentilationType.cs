namespace SynoVex.Welnolia.Refonte.ClientLayer.ObvoLio
{
	/// <summary>
	/// Breakdown categories for ObvoLio movement search results.
	/// </summary>
	public enum MouvementVentilationType
	{
		Etat,
		Fichier,
		TypeEntite,
		N039
	}
}
