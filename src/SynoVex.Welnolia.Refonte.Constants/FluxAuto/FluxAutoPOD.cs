/*
 * Byte-backed POD choice; All is 0, so default(FluxAutoPOD) is All.
 */
namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{
    public enum FluxAutoPOD : byte
    {
        Oui = 1,
        Non = 2,
        All = 0
    }
}
