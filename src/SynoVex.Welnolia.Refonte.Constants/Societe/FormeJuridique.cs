/*
 * Declares only the SA legal form, 1, and returns it in a new one-entry map.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
  public static class FormeJuridique
  {
    public const short IdSA = 1;

    public static IDictionary<short, string> GetKnownIdCodePairs()
    {
      return new Dictionary<short, string> {{IdSA, "sa"}};
    }
  }
}
