/*
 * Byte-backed operators for combining brand filters: and, or, except.
 */
namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{
    public enum FluxAutoMarqueGestionFilterOperateur : byte
    {
        Et = 1,
        Ou = 2,
        Sauf = 3
    }
}
