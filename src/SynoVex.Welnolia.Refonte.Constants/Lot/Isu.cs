/*
 * Formats and parses ISU-prefixed lot numbers. NoCalipse prefixes the id, ParseNoCalipse turns the
 * text back into an id, and ToBarcode appends the one-digit checksum from CalculateChecksum to the
 * invariant-culture digits.
 */
using System;
using System.Globalization;

namespace SynoVex.Welnolia.Refonte.Constants.Lot
{
  public static class Isu
  {
    public const string NoCalipsePrefix = "ISU";

    public static string NoCalipse(int idIsu)
    {
      return NoCalipsePrefix + idIsu.ToString();
    }

    public static string NoCalipseIf(int? idIsu)
    {
      // A null id gives an empty result rather than a bare prefix.
      return idIsu.HasValue ? NoCalipse(idIsu.Value) : "";
    }

    public static string ToBarcode(int idIsu)
    {
      return idIsu.ToString(CultureInfo.InvariantCulture) + CalculateChecksum(idIsu);
    }

    /// <summary>
    /// Adds up the decimal digits and keeps the last digit of the sum: 1234 gives 1+2+3+4 = 10, so
    /// '0', and ToBarcode(1234) returns "12340"; 57 gives 12, so '2'.
    /// </summary>
    public static char CalculateChecksum(int idIsu)
    {
      const string template = "0123456789";

      var number = idIsu.ToString(CultureInfo.InvariantCulture);
      var sum = 0;
      for (var i = 0; i < number.Length; i++)
      {
        sum += template.IndexOf(number[i]);
      }

      return template[sum % 10];
    }

    public static int? ParseNoCalipse(string s, bool allowIds)
    {
      if (s != null)
      {
        // The ordinal comparison makes the prefix case-sensitive, so "isu42" is treated as text
        // without a prefix.
        if (s.StartsWith(NoCalipsePrefix, StringComparison.Ordinal))
        {
          s = s.Substring(NoCalipsePrefix.Length);
        }
        else if (!allowIds)
        {
          // Text without the prefix is accepted only when allowIds is true: "42" then parses to
          // 42, and otherwise returns null.
          return null;
        }

        int id;
        // A remainder that is not an integer, such as the one in "ISUx", falls through to null.
        if (int.TryParse(s, out id))
        {
          return id;
        }
      }

      return null;
    }
  }
}
