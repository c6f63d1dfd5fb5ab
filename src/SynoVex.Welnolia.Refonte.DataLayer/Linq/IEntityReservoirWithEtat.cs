/*
 * Adds a non-nullable, settable byte IdEtat to the IEntityReservoir tracking fields.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  public interface IEntityReservoirWithEtat : IEntityReservoir
  {
    byte IdEtat { get; set; }
  }
}
