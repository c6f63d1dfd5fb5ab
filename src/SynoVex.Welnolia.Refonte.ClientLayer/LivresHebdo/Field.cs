/*
 * Twelve field identifiers, numbered zero to eleven in declaration order.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public enum Field
	{
		Theme,
		Dewey,
		DeweyLH,
		Genre,
		Public,
		Auteur,
		DateParution,
		Disponibilite,
		Marque,
		TitreOuvrage,
		TitreCollection,
		AuteurOuTitre,
	}
}
