/*
 * Holds only zero, the id of an unknown honorary distinction.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Auteur
{
    public static class DistinctionHonorifique
    {
        public const byte IdInconnu = 0;
    }
}
