/*
 * Byte ids for a plain cover, a cover with flaps or a jacket, with 0 for empty.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class TypeCouverture
    {
        public const byte Vide = 0;
        public const byte Couverture = 1;
        public const byte CouvertureRabats = 2;
        public const byte Jaquette = 3;
    }
}
