/*
 * Four title formats numbered implicitly 0 to 3; inserting or reordering members shifts their
 * values.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataLayer
{
    public enum TitreFormat
    {
        ObvoLio,
        Welnolia,
        Sortable,
        IncludeTC
    }
}
