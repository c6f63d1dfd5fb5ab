/*
 * Defines codes for whether a geographic subdivision is allowed, from 0 to 3, with 255 meaning not
 * applicable.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  public static class TypeSubGeo
  {
    public const byte IdNonApplicable = byte.MaxValue;

    public const byte IdNAdmetPas = 0;

    public const byte IdAdmet = 1;

    public const byte IdAdmetSiTete = 2;

    public const byte IdAdmetSiSubdiv = 3;

    /// <summary>
    /// Parses the same way as TypeEmploi.Parse: "3" gives IdAdmetSiSubdiv, while " ", "x" or "-1"
    /// give null.
    /// </summary>
    public static byte? Parse(string code)
    {
      byte idTypesubgeo;
      return string.IsNullOrWhiteSpace(code) || !Byte.TryParse(code, out idTypesubgeo) ? (byte?)null : idTypesubgeo;
    }
  }
}
