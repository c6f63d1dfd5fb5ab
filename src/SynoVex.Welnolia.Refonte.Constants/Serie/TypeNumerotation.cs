/*
 * Three byte codes, 1 to 3, with no zero entry.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Serie
{
    public static class TypeNumerotation
    {
        public const byte IdNon = 1;
        public const byte IdContinue = 2;
        public const byte IdDiscontinue = 3;
    }
}
