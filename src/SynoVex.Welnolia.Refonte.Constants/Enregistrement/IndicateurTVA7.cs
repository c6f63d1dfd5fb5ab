/*
 * Byte codes 1 to 4 for IndicateurTVA7, named only by their number.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public static class IndicateurTVA7
    {
        public const byte IdCode1 = 1;
        public const byte IdCode2 = 2;
        public const byte IdCode3 = 3;
        public const byte IdCode4 = 4;
    }
}
