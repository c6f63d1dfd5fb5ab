/*
 * Byte-backed note types numbered 1 to 14, each named by a three-letter code.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public enum TypeNote : byte
    {
        DEP = 1,
        TIT = 2,
        LAN = 3,
        CON = 4,
        THE = 5,
        EDI = 6,
        ANN = 7,
        ADR = 8,
        COA = 9,
        COL = 10,
        CF1 = 11,
        CF2 = 12,
        CAR = 13,
        COM = 14
    }
}
