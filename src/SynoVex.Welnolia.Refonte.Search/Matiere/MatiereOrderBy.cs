/*
 * Sort keys for matière searches, from Forme 0 to Statut 6.
 */
namespace SynoVex.Welnolia.Refonte.Search.Matiere
{
    public enum MatiereOrderBy
    {
        Forme,
        Categorie,
        NoCalipse,
        IdObvoLio,
        Source,
        GenreForme,
        Statut
    }
}
