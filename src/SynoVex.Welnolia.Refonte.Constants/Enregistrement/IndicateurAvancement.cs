/*
 * Byte ids of a record's progress indicator, from 0, minimal, through linked, incomplete and
 * complete, up to 6.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public static class IndicateurAvancement
    {
        public const byte IdMinimale = 0;
        public const byte IdLie = 1;
        public const byte IdIncomplet = 2;
        public const byte IdComplet = 3;
        public const byte IdACompleter = 4;
        public const byte IdAControler = 5;
        public const byte IdLEM = 6;
    }
}
