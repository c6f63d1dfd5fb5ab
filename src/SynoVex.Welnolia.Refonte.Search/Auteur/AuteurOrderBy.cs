/*
 * Sort keys for auteur searches; with no explicit values, FormeNormee is 0 and each later member
 * counts up to Statut at 18.
 */
namespace SynoVex.Welnolia.Refonte.Search.Auteur
{
    public enum AuteurOrderBy
    {
        FormeNormee,
        Categorie,
        Source,
        TypeContribution,
        Distinction,
        PrixLitteraire,
        IdObvoLio,
        IdAuteur,
        Etat,
        Rapprochement,
        Nationalite,
        LangueEcriture,
        DateDebutNaissance,
        DateFinMort,
        LangueTraduite,
        Sexe,
        GenreCongres,
        GenreCollectivite,
        Statut
    }
}
