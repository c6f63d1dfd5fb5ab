/*
 * Byte codes from 0, which is IdIndetermine, to 9 without gaps, so comparing two codes numerically
 * follows their declaration order, one entry after another.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Personne
{
    public static class PeriodeHistorique
    {
        public const byte IdIndetermine = 0;
        public const byte IdAntiquite = 1;
        public const byte IdMoyenAge = 2;
        public const byte IdXVI = 3;
        public const byte IdXVII = 4;
        public const byte IdXVIII = 5;
        public const byte IdXIX = 6;
        public const byte IdXXPremiereMoitie = 7;
        public const byte IdXXDeuxiemeMoitie = 8;
        public const byte IdXXI = 9;
    }
}
