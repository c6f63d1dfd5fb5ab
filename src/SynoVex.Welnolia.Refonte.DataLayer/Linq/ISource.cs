/*
 * Exposes a read-only Source value, which IFormeAffichable inherits.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  public interface ISource
  {
    Source Source { get; }
  }
}
