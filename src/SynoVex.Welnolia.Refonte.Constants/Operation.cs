/*
 * Int-backed edit operations; None is 0 and so also the default.
 */
namespace SynoVex.Welnolia.Refonte.Constants
{
    public enum Operation
    {
        None = 0,
        Modify = 1,
        Add = 2,
        Delete = 3
    }
}
