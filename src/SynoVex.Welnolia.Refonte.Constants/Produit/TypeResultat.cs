/*
 * Declares two result types, 1 for static and 2 for random, each mapped to a lowercase code by a
 * dictionary created on each call.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Produit
{
  public static class TypeResultat
  {
    public const byte IdStatique = 1;

    public const byte IdAleatoire = 2;

    public static IDictionary<byte, string> GetKnownIdCodePairs()
    {
      return new Dictionary<byte, string>
      {
        {IdStatique, "statique"},
        {IdAleatoire, "aleatoire"}
      };
    }
  }
}
