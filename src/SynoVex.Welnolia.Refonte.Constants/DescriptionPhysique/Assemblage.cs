/*
 * Byte ids for how pages are assembled, with 0 meaning no value.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class Assemblage
    {
        public const byte Vide = 0;
        public const byte Cousu = 1;
        public const byte Colle = 2;
        public const byte Thermocolle = 3;
    }
}
