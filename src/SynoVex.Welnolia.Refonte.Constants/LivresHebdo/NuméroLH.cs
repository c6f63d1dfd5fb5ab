/*
 * Names the int value 0 as Never, a constant compiled into each caller.
 */
namespace SynoVex.Welnolia.Refonte.Constants.LivresHebdo
{
    public static class NuméroLH
    {
        public const int Never = 0;
    }
}
