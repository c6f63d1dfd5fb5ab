/*
 * Declares three pole types, IdRedacteur, IdScan and IdSaisie, at 1 to 3, each mapped to a
 * lowercase code by a new dictionary on each call.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Systeme
{
  public static class TypePole
  {
    public const byte IdRedacteur = 1;

    public const byte IdScan = 2;

    public const byte IdSaisie = 3;

    public static IDictionary<byte, string> GetKnownIdCodePairs()
    {
      return new Dictionary<byte, string>
      {
        {IdRedacteur, "redacteur"},
        {IdScan, "scan"},
        {IdSaisie, "saisie"}
      };
    }
  }
}
