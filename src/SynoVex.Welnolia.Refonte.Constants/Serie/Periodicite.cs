/*
 * Names byte 0 as the unknown periodicity code.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Serie
{
    public static class Periodicite
    {
        public const byte IdInconnu = 0;
    }
}
