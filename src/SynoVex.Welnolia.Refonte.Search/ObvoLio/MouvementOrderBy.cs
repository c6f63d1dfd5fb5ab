/*
 * Sort keys for ObvoLio import movements, from IdMouvement 0 to N039 7.
 */
namespace SynoVex.Welnolia.Refonte.Search.ObvoLio
{
    public enum MouvementOrderBy
    {
        IdMouvement,
        IdFichier,
        NomFichier,
        QuandImport,
        IdNotice,
        IdEtat,
        IdTypeEntite,
        N039
    }
}
