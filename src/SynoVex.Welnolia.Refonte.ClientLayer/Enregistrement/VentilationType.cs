/*
 * Declares two independent enumerations for Enregistrement, each numbered from zero in declaration
 * order, so inserting or reordering a member shifts the numeric value of every member after it.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement
{
	public enum VentilationType
	{
		IdEtat,
		IdOeuvre,
		IdAuteur,
		IdMarque,
		IdMarqueRang1,
		IdSerie,
		IdGenre,
		IdLexique,
		IdPublic,
		IdTheme,
		IdTypeCA,
		IdDisponibilite,
		IdDeweyLH,
		IdDistributeur,
		RaisonInaccessibilité,
		LienDewey,
		IdClilCalculé,
		IdClilFel,
		PNB,
		POD,
		IdThema,
		IdQualificatif,
		SuiviPar,
	}

	/// <summary>
	/// Its values are unrelated to VentilationType above, even where names such as IdDisponibilite
	/// match.
	/// </summary>
	public enum RechercheDouchageVentilationType
	{
		Flux,
		Marque,
		Distributeur,
		Source,
		DateParution,
		IdDisponibilite,
		Collection,
		IdNiveauComplétude,
		LivreEnMain,
		Couverture,
		QuatrièmeCouverture,
		TDM,
		IdUtilisateurCRE,
	}
}
