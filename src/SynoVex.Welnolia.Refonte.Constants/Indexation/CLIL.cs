/*
 * Holds the single CLIL identifier and returns it with its code text through a newly built
 * id-to-code dictionary.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Indexation
{
  public static class CLIL
  {
    public const int CLIL_0000 = 1;

    public static IDictionary<int, string> GetKnownIdCodePairs()
    {
      return new Dictionary<int, string>
      {
        {CLIL_0000, "0000"}
      };
    }
  }  
}
