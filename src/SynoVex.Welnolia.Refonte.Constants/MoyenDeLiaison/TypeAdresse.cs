/*
 * Holds only the unknown address type, 0, and returns it as a one-entry map to "inconnu" that is
 * built on each call.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.MoyenDeLiaison
{
  public static class TypeAdresse
  {
    public const short IdInconnu = 0;

    public static IDictionary<short, string> GetKnownIdCodePairs()
    {
      return new Dictionary<short, string>
      {
        {IdInconnu, "inconnu"}
      };
    }
  }
}
