/*
 * Defines byte codes for genre/form type, with IdNull at 255, and a parser from text.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  public static class TypeGenreForme
  {
    public const byte IdNull = byte.MaxValue;

    public const byte IdAucun = 0;

    public const byte IdGenre = 1;

    public const byte IdForme = 2;

    /// <summary>
    /// Returns null for blank or unparsable input and for values above 255; "2" returns IdForme and
    /// "0" returns IdAucun.
    /// </summary>
    public static byte? Parse(string code)
    {
      byte idTypeGenreForme;
      return string.IsNullOrWhiteSpace(code) || !Byte.TryParse(code, out idTypeGenreForme) ? (byte?)null : idTypeGenreForme;
    }
  }
}
