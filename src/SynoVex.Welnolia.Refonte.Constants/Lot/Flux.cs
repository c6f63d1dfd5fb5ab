/*
 * Byte codes 0 to 4, where IdIndefini takes 0, the value an unset byte already holds.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Lot
{
    public static class Flux
    {
        public const byte IdIndefini = 0;
        public const byte IdRouge = 1;
        public const byte IdJaune = 2;
        public const byte IdIncolore = 3;
        public const byte IdFonds = 4;
    }
}
