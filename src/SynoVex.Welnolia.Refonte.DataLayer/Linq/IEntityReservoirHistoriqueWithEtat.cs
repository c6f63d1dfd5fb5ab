/*
 * History row shape with settable Id, DateTime and user id, plus an optional byte IdEtat.
 */
using System;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  public interface IEntityReservoirHistoriqueWithEtat
  {
    int Id { get; set; }
    DateTime Quand { get; set; }
    int IdUtilisateur { get; set; }
    byte? IdEtat { get; set; }
  }
}
