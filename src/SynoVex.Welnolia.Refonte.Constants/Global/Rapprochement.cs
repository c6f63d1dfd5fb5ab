/*
 * Byte ids for not matched, 1, and matched, 2; no constant holds 0.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class Rapprochement
    {
        public const byte IdNonRapproche = 0x01;
        public const byte IdRapproche = 0x02;
    }
}
