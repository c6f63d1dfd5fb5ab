/*
 * Numbers six contact channels from 1 to 6 as short values.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.MoyenDeLiaison
{
  public static class TypeTelecoordonnee
  {
    public const short IdTelephone = 1;

    public const short IdFax = 2;

    public const short IdEmail = 3;

    public const short IdInternet = 4;

    public const short IdGsm = 5;

    public const short IdMinitel = 6;

    /// <summary>
    /// Builds a new map on each call from every channel id to its lowercase code, such as 3 to
    /// "email"; there is no entry for 0.
    /// </summary>
    public static IDictionary<short, string> GetKnownIdCodePairs()
    {
      return new Dictionary<short, string>
      {
        {IdTelephone, "telephone"},
        {IdFax, "fax"},
        {IdEmail, "email"},
        {IdInternet, "internet"},
        {IdGsm, "gsm"},
        {IdMinitel, "minitel"}
      };
    }
  }
}
