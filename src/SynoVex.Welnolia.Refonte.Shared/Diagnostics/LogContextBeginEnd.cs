/*
 * Choice of begin, end and elapsed-time logging for a nested context.
 */
namespace SynoVex.Welnolia.Refonte.Shared.Diagnostics
{
    public enum LogContextBeginEnd
    {
        NO,
        YES,
        IFNEEDED
    }
}
