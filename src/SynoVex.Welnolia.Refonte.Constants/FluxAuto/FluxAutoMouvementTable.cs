/*
 * Byte-backed movement tables: automatic, manual or waiting, numbered 1 to 3.
 */
namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{
    public enum FluxAutoMouvementTable : byte
    {
        Auto = 1,
        Manuel = 2,
        Attente = 3
    }
}
