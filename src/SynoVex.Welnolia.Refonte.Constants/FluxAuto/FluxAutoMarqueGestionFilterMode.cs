/*
 * Byte-backed brand filter modes, from 1 for Auto to 5 for Erreur.
 */
namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{
    public enum FluxAutoMarqueGestionFilterMode : byte
    {
        Auto = 1,
        Natif = 2,
        Inconnu = 3,
        HorsFiltre = 4,
        Erreur = 5,
    }
}
