/*
 * Renders a basket id as its plain number and parses text back into one.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.Lot
{
  public static class Panier
  {
    public const string NoCalipsePrefix = "";

    public static string NoCalipse(int idLot)
    {
      return idLot.ToString() ?? "";
    }

    /// <summary>
    /// When allowIds is set, a plain integer is accepted first. Otherwise, null or text without the
    /// prefix returns false with idPanier set to -1, and any other text has the part after the
    /// prefix parsed.
    /// </summary>
    public static bool TryParse(string s, out int idPanier, bool allowIds)
    {
      if (allowIds && int.TryParse(s, out idPanier))
      {
        return true;
      }

      if (s == null || !s.StartsWith(NoCalipsePrefix, StringComparison.Ordinal))
      {
        idPanier = -1;
        return false;
      }

      return int.TryParse(s.Substring(NoCalipsePrefix.Length), out idPanier);
    }
  }
}
