/*
 * Read-only form entry with FormeNormee, FormeNominale, an int Id and a byte IdTypeForme, plus
 * Source inherited from ISource.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  public interface IFormeAffichable : ISource
  {
    string FormeNormee { get; }
    string FormeNominale { get; }
    int Id { get; }
    byte IdTypeForme { get; }
  }
}
