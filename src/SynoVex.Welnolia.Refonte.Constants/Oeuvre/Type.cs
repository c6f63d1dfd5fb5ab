/*
 * Byte codes 0 to 3 that TypeEnum uses as its member values.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Oeuvre
{
    public static class Type
    {
        public const byte IdInconnu = 0;
        public const byte IdPrinceps = 1;
        public const byte IdDerive = 2;
        public const byte IdSecondaire = 3;
    }
}
