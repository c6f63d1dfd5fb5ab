/*
 * Defines integer identifiers for ten genre codes and returns them as a new id-to-code dictionary
 * on each call. A caller can change the returned map without affecting later calls.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Indexation
{
  public static class Genre
  {
    public const int IdGJEU020 = 124;

    public const int IdGJEU021 = 125;

    public const int IdGRPO000 = 127;

    public const int IdGEDI002 = 129;

    public const int IdGDOS001 = 132;

    public const int IdGDOS002 = 133;

    public const int IdGDOS003 = 134;

    public const int IdGDOS004 = 135;

    public const int IdGRNU002 = 138;

    /// <summary>
    /// IdGRNU001 is 137, which is below IdGRNU002, so declaration order does not follow numeric
    /// order; the dictionary also lists GRNU002 first.
    /// </summary>
    public const int IdGRNU001 = 137;

    /// <summary>
    /// Keys must stay distinct: the collection initializer calls Add, so two constants sharing a
    /// value would make this method throw ArgumentException.
    /// </summary>
    public static IDictionary<int, string> GetKnownIdCodePairs()
    {
      return new Dictionary<int, string>
      {
        { IdGJEU020, "GJEU020" },
        { IdGJEU021, "GJEU021" },
        { IdGRPO000, "GRPO000" },
        { IdGEDI002, "GEDI002" },
        { IdGDOS001, "GDOS001" },
        { IdGDOS002, "GDOS002" },
        { IdGDOS003, "GDOS003" },
        { IdGDOS004, "GDOS004" },
        { IdGRNU002, "GRNU002" },
        { IdGRNU001, "GRNU001" },
      };
    }
  }
}
