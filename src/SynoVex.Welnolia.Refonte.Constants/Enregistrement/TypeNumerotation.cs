/*
 * Byte ids for numbering by tome, by volume or both, with 0 unknown.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public static class TypeNumerotation
    {
        public const byte IdInconnu = 0;
        public const byte IdTomaison = 1;
        public const byte IdVolumaison = 2;
        public const byte IdTomaisonVolumaison = 3;
    }
}
