/*
 * Adds settable byte IdEtat and IdStatut to the IEntityReservoir tracking fields.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  public interface IEntityReservoirWithEtatStatut : IEntityReservoir
  {
    byte IdEtat { get; set; }
    byte IdStatut { get; set; }
  }
}
