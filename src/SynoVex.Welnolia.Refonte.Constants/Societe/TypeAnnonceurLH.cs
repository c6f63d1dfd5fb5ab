/*
 * Byte-backed levels 0 to 3, with Indetermine taking the default 0.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
    public enum TypeAnnonceurLH : byte
    {
        Indetermine = 0,
        Aucun = 1,
        Partiel = 2,
        Complet = 3
    }
}
