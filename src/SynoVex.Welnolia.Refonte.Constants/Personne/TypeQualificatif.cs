/*
 * Numbers qualifier types from 0 to 9, with MaxId aliasing the last one.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Personne
{
  public static class TypeQualificatif
  {
    public const byte IdInconnu = 0;

    public const byte IdDate = 1;

    public const byte IdTitreReligieux = 2;

    public const byte IdTitreNobiliaire = 3;

    public const byte IdProfession = 4;

    public const byte IdLignee = 5;

    public const byte IdPseudonyme = 6;

    public const byte IdPseudonymeCollectif = 7;

    public const byte IdAuteurPretendu = 8;

    public const byte IdPersonnageFictif = 9;

    /// <summary>
    /// As an alias of IdPersonnageFictif, MaxId is 9; a new, higher qualifier needs it repointed so
    /// it stays the maximum.
    /// </summary>
    public const byte MaxId = IdPersonnageFictif;
    
      /// <summary>
      /// Only id 0 has a code here, so a lookup for any id from 1 to 9 finds no entry.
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
