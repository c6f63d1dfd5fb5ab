/*
 * Byte ids for no limit, a limit, or a ban, numbered 1 to 3.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class Limitation
    {
        public const byte IdSansLimite = 1;
        public const byte IdAvecLimite = 2;
        public const byte IdInterdiction = 3;
    }
}
