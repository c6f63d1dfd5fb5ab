/*
 * Ids 1 for sound and 2 for color; 3, their bitwise OR, stands for both.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class SonCouleur
    {
        public const byte IdSon = 1;
        public const byte IdCouleur = 2;
        public const byte IdSonCouleur = 3;
    }
}
