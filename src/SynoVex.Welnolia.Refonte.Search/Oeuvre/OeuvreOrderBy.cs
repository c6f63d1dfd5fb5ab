/*
 * Sort keys for oeuvre searches: title, classification, state, author form, id, publication dates
 * and status.
 */
namespace SynoVex.Welnolia.Refonte.Search.Oeuvre
{
    public enum OeuvreOrderBy
    {
        Titre,
        Categorie,
        Type,
        Genre,
        Etat,
        AuteurFormeNormee,
        IdOeuvre,
        Date1erePublication,
        DateFinPublication,
        Statut
    }
}
