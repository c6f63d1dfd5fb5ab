/*
 * Int-backed print formats; Synthese is 0 and so also the default.
 */
namespace SynoVex.Welnolia.Refonte.Constants
{
    public enum PrintFormat
    {
        Synthese = 0,
        ISBD = 1
    }
}
