/*
 * Creation fields are read-only and non-nullable; the update pair is settable and may be null.
 */
using System;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  public interface IEntityReservoir
  {
    DateTime QuandCreation { get; }
    int IdUtilisateurCreation { get; }
    DateTime? QuandMiseAJour { get; set; }
    int? IdUtilisateurMiseAJour { get; set; }
  }
}
