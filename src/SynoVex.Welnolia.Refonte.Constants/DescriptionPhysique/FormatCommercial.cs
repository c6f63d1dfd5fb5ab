/*
 * Byte ids of commercial book formats, numbered 2 to 8; no constant holds 0 or 1.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class FormatCommercial
    {
        public const byte IdPoche = 2;
        public const byte IdSemipoche = 3;
        public const byte IdCompact = 4;
        public const byte IdGrandLivre = 5;
        public const byte IdPetitFormat = 6;
        public const byte IdGrandFormat = 7;
        public const byte IdMiniLivre = 8;
    }
}
