/*
 * Holds 2099 as an int year limit.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DILICOM
{
    public static class ApplicatorParam
    {
        public const int AnneeLimiteDilicom = 2099;
    }
}
