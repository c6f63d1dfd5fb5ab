/*
 * Sort keys for control-action searches, numbered in declaration order from Id 0 to PoleSaisie 8.
 */
namespace SynoVex.Welnolia.Refonte.Search.ControleAction
{
    public enum ControleActionOrderBy
    {
        Id,
        Emetteur,
        Type,
        DateCreation,
        DateResolution,
        UtilisateurResponsable,
        Priorite,
        Bloquant,
        PoleSaisie
    }
}
