/*
 * Nine Oeuvre VentilationType members, numbered zero to eight in declaration order.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.Oeuvre
{
	public enum VentilationType
	{
		IdAuteur,
		IdCategorie,
		IdEtat,
		IdGenre,
		IdLangueInitiale,
		IdLangueOriginale,
		IdMedia,
		IdTheme,
		IdType,
	}
}
