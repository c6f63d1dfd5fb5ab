/*
 * Short-backed values 1 to 4, the same underlying type as IEntityGestion.IdBlockGestion.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  public enum Matiere_XxxBlockGestion : short
  {
    Signaletique = 1,
    Formes = 2,
    ObvoLio = 3,
    Gestion = 4
  }
}
