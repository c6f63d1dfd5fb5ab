/*
 * Two byte codes, 1 and 2, with no zero entry.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Serie
{
    public static class TypeAppellation
    {
        public const byte IdActif = 1;
        public const byte IdPasse = 2;
    }
}
