/*
 * Short-backed enum with values 10 and 11; the default value 0 is not a member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Serie
{
    public enum TypeLiaison : short
    {
        Collection = 10,
        SousCollection = 11
    }
}
