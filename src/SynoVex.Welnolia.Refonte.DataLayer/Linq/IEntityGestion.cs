/*
 * Read-only entry: int Id, a short IdBlockGestion of the same width as Matiere_XxxBlockGestion, a
 * DateTime and a user id.
 */
using System;
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    public interface IEntityGestion
    {
        int Id { get; }
        short IdBlockGestion { get; }
        DateTime Quand { get; }
        int IdUtilisateur { get; }
    }
}
