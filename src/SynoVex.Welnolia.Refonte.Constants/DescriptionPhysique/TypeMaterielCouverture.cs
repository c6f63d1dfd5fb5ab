/*
 * Byte ids of cover materials: 1 to 7 name the material of a cover, 8 to 11 an item made entirely
 * of one material, and 0 is empty.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class TypeMaterielCouverture
    {
        public const byte IdVide = 0;
        public const byte IdCouverturePleinPapier = 1;
        public const byte IdCouverturePlastique = 2;
        public const byte IdCouvertureSilvertex = 3;
        public const byte IdCouvertureMousse = 4;
        public const byte IdCouvertureTissu = 5;
        public const byte IdCouvertureCuir = 6;
        public const byte IdCouvertureToile = 7;

        /// <summary>
        /// The Tout ids continue the same numbering, so 8 to 11 never clash with the cover ids.
        /// </summary>
        public const byte IdToutPlastique = 8;
        public const byte IdToutCarton = 9;
        public const byte IdToutPapier = 10;
        public const byte IdToutTissu = 11;
    }
}
