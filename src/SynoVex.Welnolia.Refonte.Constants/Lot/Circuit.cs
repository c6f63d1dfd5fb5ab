/*
 * Consecutive byte codes 1 to 4; the Obsolete attribute makes the compiler warn at every
 * reference.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Lot
{
    [System.Obsolete("No longer used?")]
    public static class Circuit
    {
        public const byte IdCircuitA = 1;
        public const byte IdCircuitB = 2;
        public const byte IdCircuitC = 3;
        public const byte IdCircuitD = 4;
    }
}
