/*
 * Byte ids of unit types; only 1, 6, 14, 25 and 26 are named here.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class TypeUnite
    {
        public const byte IdVol = 1;
        public const byte IdFrise = 6;
        public const byte IdAffiche = 14;
        public const byte IdFichier = 25;
        public const byte IdAccès = 26;
    }
}
