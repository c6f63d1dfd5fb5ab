/*
 * Declares two short identifiers, and GetKnownIdCodePairs builds a new map from each one to its
 * code, for example 105 to "803".
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Indexation
{
  public static class DeweyLH
  {
    public const short Id803 = 105;

    public const short Id804 = 106;

    public static IDictionary<short, string> GetKnownIdCodePairs()
    {
      return new Dictionary<short, string>
      {
        {Id803, "803"},
        {Id804, "804"},
      };
    }
  }  
}
