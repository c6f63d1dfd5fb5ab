/*
 * Int-backed server entries 1 to 3; the default 0 names none of them.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Systeme
{
    public enum Serveur
    {
        E2IS01 = 1,
        E2IS02 = 2,
        E2ISPP01 = 3
    }
}
