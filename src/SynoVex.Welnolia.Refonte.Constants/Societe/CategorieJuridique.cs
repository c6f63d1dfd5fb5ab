/*
 * Declares four legal category ids, 1 to 4, each mapped to a short code.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
  public static class CategorieJuridique
  {
    public const byte IdStructureCommercialePrive = 1;
    public const byte IdOrganismeDroitPublic = 2;
    public const byte IdStructureAssociativePrive = 3;
    public const byte IdPersonnesPhysiques = 4;

    /// <summary>
    /// A fresh map is returned on each call; e.g. 2 maps to "public" and 4 to "personnePhysique",
    /// and 0 has no entry.
    /// </summary>
    public static IDictionary<byte, string> GetKnownIdCodePairs()
    {
      return new Dictionary<byte, string>
      {
        {IdStructureCommercialePrive, "commerciale"},
        {IdOrganismeDroitPublic, "public"},
        {IdStructureAssociativePrive, "associative"},
        {IdPersonnesPhysiques, "personnePhysique"}
      };
    }
  }
}
