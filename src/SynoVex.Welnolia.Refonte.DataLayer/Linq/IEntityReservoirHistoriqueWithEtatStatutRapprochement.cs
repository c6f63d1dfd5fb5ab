/*
 * Repeats the IdEtat and IdStatut history members without inheriting them and adds a nullable bool
 * Rapprochement.
 */
using System;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  public interface IEntityReservoirHistoriqueWithEtatStatutRapprochement
  {
    int Id { get; set; }
    DateTime Quand { get; set; }
    int IdUtilisateur { get; set; }
    byte? IdEtat { get; set; }
    byte? IdStatut { get; set; }
    bool? Rapprochement { get; set; }
  }
}
