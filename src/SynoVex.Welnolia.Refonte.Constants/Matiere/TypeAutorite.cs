/*
 * Byte codes 0 to 4; the @ prefix lets the keyword default serve as the name of the zero entry.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
    public static class TypeAutorite
    {
        public const byte @default = 0;
        public const byte IdSimple = 1;
        public const byte IdComposite = 2;
        public const byte IdDescripteur = 3;
        public const byte IdRenvoi = 4;
    }
}
