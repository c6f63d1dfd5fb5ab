/*
 * Byte codes 1 to 5 for lot categories; because they are constants, callers keep the old value
 * until they are recompiled.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Lot
{
    public static class Categorie
    {
        public const byte IdDocument = 1;
        public const byte IdArticle = 2;
        public const byte IdArticlePanier = 3;
        public const byte IdImport = 4;
        public const byte IdEncart = 5; // value is a guess
    }
}
