/*
 * Sort keys for automatic flux files: file id and name, supplier, the EAN counts per outcome, then
 * delivery and import times.
 */
namespace SynoVex.Welnolia.Refonte.Search.FluxAuto
{
    public enum FluxAutoOrderBy
    {
        IdFichier,
        Fournisseur,
        NomFichier,
        NbEAN,
        NbEANNouveau,
        NbEANMaj,
        NbEANRejet,
        NbEANSupprimesTrouve,
        NbEANSupprimesNonTrouve,
        NbMarquesInconnue,
        NbEANHorsFiltre,
        NbMarquesNonActives,
        NbEANWelnolia,
        QuandLivraison,
        QuandImport
    }
}
