/*
 * Defines four label kinds, 1 to 4, and a map built on each call from each kind to its code.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
  public static class TypeLibelle
  {
    public const byte IdReference = 1;

    public const byte IdAssocie = 2;

    public const byte IdParallele = 3;

    public const byte IdPageDeTitre = 4;

    /// <summary>
    /// Every declared id has an entry here, e.g. 4 maps to "pageDeTitre"; any other byte, including
    /// 0, has none.
    /// </summary>
    public static IDictionary<byte, string> GetKnownIdCodePairs()
    {
      return new Dictionary<byte, string>
      {
        {IdReference, "reference"},
        {IdAssocie, "associe"},
        {IdParallele, "parallele"},
        {IdPageDeTitre, "pageDeTitre"}
      };
    }
  }
}
