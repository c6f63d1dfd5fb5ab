/*
 * Byte codes 1 to 4 with no zero entry, so an unset byte matches none of them.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Lot
{
    public static class Indicateur
    {
        public const byte IdBlanc = 1;
        public const byte IdGris = 2;
        public const byte IdOrange = 3;
        public const byte IdVert = 4;
    }
}
