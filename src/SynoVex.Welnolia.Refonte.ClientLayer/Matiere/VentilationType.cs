/*
 * Four Matiere VentilationType members, numbered zero to three in declaration order.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.Matiere
{
	public enum VentilationType
	{
		IdCategorie,
		IsComposite, 
		IsRapproché,
		Source,
	}
}
