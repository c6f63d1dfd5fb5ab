/*
 * Byte codes 1 to 5 for IndicateurTVA5_5, named only by their number.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public static class IndicateurTVA5_5
    {
        public const byte IdCode1 = 1;
        public const byte IdCode2 = 2;
        public const byte IdCode3 = 3;
        public const byte IdCode4 = 4;
        public const byte IdCode5 = 5;
    }
}
