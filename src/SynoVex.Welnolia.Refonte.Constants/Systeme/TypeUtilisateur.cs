/*
 * Defines six user kinds numbered 1 to 6, from PersonnePhysique to FluxAuto, each mapped to a
 * lowercase code.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Systeme
{
  public static class TypeUtilisateur
  {
    public const byte PersonnePhysique = 1;

    public const byte EspaceEditeur = 2;

    public const byte ServiceImport = 3;

    public const byte Patch = 4;

    public const byte WebService = 5;

    public const byte FluxAuto = 6;

    /// <summary>
    /// Returns a new concrete Dictionary on each call; every id from 1 to 6 has an entry, while 0
    /// and anything above 6 do not.
    /// </summary>
    public static Dictionary<byte, string> GetKnownIdCodePairs()
    {
      return new Dictionary<byte, string>
      {
        {PersonnePhysique, "personnePhysique"},
        {EspaceEditeur, "espaceEditeur"},
        {ServiceImport, "serviceImport"},
        {Patch, "patch"},
        {WebService, "webservice"},
        {FluxAuto, "fluxauto"}
      };
    }
  }
}
