/*
 * Builds and parses the LOT-prefixed form of a lot id, following the same rules as the Isu helpers
 * but without a checksum.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.Lot
{
  public static class Lot
  {
    public const string NoCalipsePrefix = "LOT";

    public static string NoCalipse(int idLot)
    {
      return NoCalipsePrefix + idLot.ToString();
    }

    public static string NoCalipseIf(int? idLot)
    {
      return idLot.HasValue ? NoCalipse(idLot.Value) : "";
    }
    /// <summary>
    /// Returns null for null input, for text without the prefix unless allowIds is set, and for a
    /// remainder that is not an integer; "LOT7" yields 7.
    /// </summary>
    public static int? ParseNoCalipse(string s, bool allowIds)
    {
      if (s != null)
      {
        if (s.StartsWith(NoCalipsePrefix, StringComparison.Ordinal))
        {
          s = s.Substring(NoCalipsePrefix.Length);
        }
        else if (!allowIds)
        {
          return null;
        }

        int id;
        if (int.TryParse(s, out id))
        {
          return id;
        }
      }

      return null;
    }
  }
}
