/*
 * Members have no explicit values, so they count from 0 in declaration order, and reordering them
 * changes every stored number. Each name ends in Error or Warning.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Oeuvre
{
    public enum MergeConflict
    {
        CategorieDifferentError,
        ContributionsDoNotMatchError,
        ContributionsDifferentOrderWarning,
        NoContributionsWarning,
        TitresDifferentWarning,
        OppsDifferentWarning,
        OeuvresContenusDifferentError,
        HasOeuvreIdentiqueWarning,
        HasOeuvreIdentiqueError
    }
}
