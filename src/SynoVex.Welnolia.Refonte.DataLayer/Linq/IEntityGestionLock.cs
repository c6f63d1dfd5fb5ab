/*
 * Read-only lock record holding only a DateTime and a user id, with no Id.
 */
using System;
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    public interface IEntityGestionLock
    {
        DateTime Quand { get; }
        int IdUtilisateur { get; }
    }
}
