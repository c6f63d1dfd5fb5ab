/*
 * Maps twelve integer theme identifiers to their seven-character codes through a dictionary built
 * anew on every call.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Indexation
{
  public static class Theme
  {
    /// <summary>
    /// Ids 61, 62, 63 and 71 map to J010601, J010602, J010603 and J010611; the last two digits of
    /// each code equal the id minus 60.
    /// </summary>
    public const int IdColoriages = 61;

    public const int IdGommettes = 62;

    public const int IdPuzzles = 63;

    public const int IdJouets = 71;

    /// <summary>
    /// Ids 754 to 760 map one after another to T090300 through T090306, while 768 maps to T090600.
    /// </summary>
    public const int IdComics = 754;

    public const int IdGraphicNovels = 755;

    public const int IdSuperHéros = 756;

    public const int IdScienceFiction = 757;

    public const int IdAventure = 758;

    public const int IdPolicierThriller = 759;

    public const int IdHeroicFantasy = 760;

    public const int IdMagazines = 768;

    public static IDictionary<int, string> GetKnownIdCodePairs()
    {
      return new Dictionary<int, string>
      {
        {IdColoriages, "J010601"},
        {IdGommettes, "J010602"},
        {IdPuzzles, "J010603"},
        {IdJouets, "J010611"},
        {IdComics, "T090300"},
        {IdGraphicNovels, "T090301"},
        {IdSuperHéros, "T090302"},
        {IdScienceFiction, "T090303"},
        {IdAventure, "T090304"},
        {IdPolicierThriller, "T090305"},
        {IdHeroicFantasy, "T090306"},
        {IdMagazines, "T090600"}
      };
    }
  }  
}
