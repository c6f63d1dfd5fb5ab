/*
 * Byte codes 0 to 2, with IdIndetermine at 0, the value of an unset byte.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Personne
{
    public static class Epoque
    {
        public const byte IdIndetermine = 0;
        public const byte IdContemporain = 1;
        public const byte IdClassique = 2;
    }
}
