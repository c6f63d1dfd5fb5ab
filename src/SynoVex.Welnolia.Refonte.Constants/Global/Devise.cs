/*
 * Holds 1 as the int id of the euro currency.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class Devise
    {
        public const int IdEUR = 1;
    }
}
