/*
 * Byte-backed brand filter types, Pod at 1 and ColoPapet at 2.
 */
namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{
    public enum FluxAutoMarqueGestionFilterType : byte
    {
        Pod = 1,
        ColoPapet = 2,
    }
}
