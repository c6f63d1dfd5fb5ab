/*
 * Price type codes held as one-digit strings; only "4", "5", "6" and "9" are defined, so other
 * digits match no constant.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DILICOM
{
    public static class CodeTypePrix
    {
        // Constants for TypePrix of library PrixDeVenteCtrls
        public const string PrixDeVenteTTC = "4";
        public const string PrixExport = "5";
        public const string PrixDeCession = "6";
        public const string PrixCatalogueEditeurEtranger = "9";
    }
}
