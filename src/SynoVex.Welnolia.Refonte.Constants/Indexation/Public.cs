/*
 * Lists nine integer identifiers for public codes and rebuilds the id-to-code map on every call to
 * GetKnownIdCodePairs.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Indexation
{
  public static class Public
  {
    /// <summary>
    /// Only this identifier carries a suffix in its name; its code in the map is the bare "PG0500".
    /// </summary>
    public const int IdPG0500_GrandsCaractères = 6;

    public const int IdPJ0100 = 16;

    public const int IdPJ0101 = 17;

    public const int IdPJ0102 = 18;

    public const int IdPJ0103 = 19;

    public const int IdPJ0200 = 20;

    public const int IdPJ0201 = 21;

    public const int IdPJ0202 = 22;

    public const int IdPJ0203 = 23;

    /// <summary>
    /// Ids 16 to 23 map in order to PJ0100–PJ0103 and then PJ0200–PJ0203, so 18 gives "PJ0102" and
    /// 21 gives "PJ0201".
    /// </summary>
    public static IDictionary<int, string> GetKnownIdCodePairs()
    {
      return new Dictionary<int, string>
      {
        {IdPG0500_GrandsCaractères, "PG0500"},
        {IdPJ0100, "PJ0100"},
        {IdPJ0101, "PJ0101"},
        {IdPJ0102, "PJ0102"},
        {IdPJ0103, "PJ0103"},
        {IdPJ0200, "PJ0200"},
        {IdPJ0201, "PJ0201"},
        {IdPJ0202, "PJ0202"},
        {IdPJ0203, "PJ0203"},
      };
    }
  }  
}
