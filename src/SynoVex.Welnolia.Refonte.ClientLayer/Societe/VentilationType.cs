/*
 * Eight Societe VentilationType members, numbered zero to seven in declaration order.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.Societe
{
	public enum VentilationType
	{
		IdTypeEntite,
		IdCategorieJuridique,
		IdStatut,
		IdEtat,
		IdDiffuseur,
		IdDistributeur,
		IdSuiviPar,
		IdSource,
	}
}
