/*
 * Adds settable byte IdEtat and IdSource to the IEntityReservoir tracking fields.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  public interface IEntityReservoirWithEtatSource : IEntityReservoir
  {
    byte IdEtat { get; set; }
    byte IdSource { get; set; }
  }
}
