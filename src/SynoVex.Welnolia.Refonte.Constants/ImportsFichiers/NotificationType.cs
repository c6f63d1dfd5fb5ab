/*
 * Names one byte notification code, 5, as a constant compiled into each caller.
 */
namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class NotificationType
    {
        public const byte Delete = 5;
    }
}
