/*
 * Defines national identifier types numbered 2 to 5; there is no type 1.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
  public static class TypeIdentifiantNational
  {
    public const short IdSirenSiret = 2;

    public const short IdTva = 3;

    public const short IdCnuf = 4;

    public const short IdCodeAPE = 5;

    /// <summary>
    /// Returns a new map of all four ids to codes, such as 4 to "cnuf"; ids 0 and 1 have no entry.
    /// </summary>
    public static IDictionary<short, string> GetKnownIdCodePairs()
    {
      return new Dictionary<short, string>
      {
        {IdSirenSiret, "sirenSiret"},
        {IdTva, "tva"},
        {IdCnuf, "cnuf"},
        {IdCodeAPE, "codeAPE"}
      };
    }
  }
}
