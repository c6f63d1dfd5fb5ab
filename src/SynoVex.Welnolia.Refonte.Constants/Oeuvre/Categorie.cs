/*
 * Byte codes 0 to 3 that CatégorieEnum takes its member values from.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Oeuvre
{
    public static class Categorie
    {
        public const byte IdInconnu = 0;
        public const byte IdOS = 1;
        public const byte IdOCT = 2;
        public const byte IdOPP = 3;
    }
}
