/*
 * Defines byte codes for usage type, with 255 meaning not applicable, and parses text into one of
 * them.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  public static class TypeEmploi
  {
    public const byte IdNonApplicable = byte.MaxValue;

    public const byte IdEnTeteOuEnSubdiv = 0;

    public const byte IdEnTete = 1;

    public const byte IdEnSubdiv = 2;

    /// <summary>
    /// Null, blank, non-numeric or out-of-range text such as "256" yields null; "255" yields
    /// IdNonApplicable.
    /// </summary>
    public static byte? Parse(string code)
    {
      byte idTypeEmploi;
      return string.IsNullOrWhiteSpace(code) || !Byte.TryParse(code, out idTypeEmploi) ? (byte?)null : idTypeEmploi;
    }
  }
}
