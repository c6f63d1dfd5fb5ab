/*
 * Numbers name types from 0 to 8, with MaxId tracking the highest one.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Personne
{
  public static class TypeNom
  {
    public const byte IdInconnu = 0;

    public const byte IdNomEtatCivil = 1;

    public const byte IdNomReligion = 2;

    public const byte IdNomFamille = 3;

    public const byte IdNomAlliance = 4;

    public const byte IdPseudo = 5;

    public const byte IdPseudoCol = 6;

    public const byte IdAuteurPretendu = 7;

    public const byte IdPersonnageFictif = 8;

    /// <summary>
    /// MaxId aliases IdPersonnageFictif, so it follows that value, but it must be repointed when a
    /// higher type is added.
    /// </summary>
    public const byte MaxId = IdPersonnageFictif;

    /// <summary>
    /// The map holds only the unknown type; ids 1 to 8 have no code entry.
    /// </summary>
    public static IDictionary<byte, string> GetKnownIdCodePairs()
    {
      return new Dictionary<byte, string>
      {
        {IdInconnu, "inconnu"}
      };
    }
  }
}
