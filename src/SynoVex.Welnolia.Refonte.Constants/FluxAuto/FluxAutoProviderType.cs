/*
 * Byte-backed provider types numbered 1 to 5, with no zero member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{
    public enum FluxAutoProviderType : byte
    {
        General = 1,
        Auto = 2,
        Manuel = 3,
        Societe = 4,
        Conversion = 5
    }
}
