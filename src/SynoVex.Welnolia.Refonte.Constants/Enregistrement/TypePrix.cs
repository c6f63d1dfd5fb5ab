/*
 * Byte ids of price types; no constant holds 6, 7 or 8, so IdPrixCatalogueEdEtranger at 9 follows
 * IdPrixExport at 5.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public static class TypePrix
    {
        public const byte IdPrixLancement = 1;
        public const byte IdPrixVente = 2;
        public const byte IdPrixPromotion = 3;
        public const byte IdPrixCessionLibraire = 4;
        public const byte IdPrixExport = 5;
        public const byte IdPrixCatalogueEdEtranger = 9;
    }
}
