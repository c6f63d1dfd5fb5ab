/*
 * Ten Auteur VentilationType members, numbered zero to nine in declaration order.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.Auteur
{
	public enum VentilationType
	{
		IdCategorie,
		IdCodeContribution,
		IdGenreCollectivite,
		IdGenreCongres,
		IdLangueEcriture,
		IdLangueTraduite,
		IdNationalite,
		IdSexe,
		IdSource,
		Rapprochement,
	}
}
