/*
 * Sort keys for société flux files: file, supplier, fiche counts per outcome, and delivery and
 * import times.
 */
namespace SynoVex.Welnolia.Refonte.Search.FluxAuto
{
    public enum FluxAutoSocieteOrderBy
    {
        IdFichier,
        Fournisseur,
        NomFichier,
        NbFiches,
        NbFichesCreations,
        NbFichesMaj,
        NbFichesRejet,
        NbFichesSuppressionsTrouvees,
        NbFichesSuppressionsNonTrouvees,
        QuandLivraison,
        QuandImport
    }
}
