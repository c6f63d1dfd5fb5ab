/*
 * Lists eleven short identifiers for work genres and maps each one to its code string. Several
 * codes contain the œ ligature and accented letters.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Oeuvre
{
  public static class Genre
  {
    /// <summary>
    /// The ids are not contiguous: 1, 2, 3, 5, 10, 24, 29 to 31, 34 and 35 are defined, so a range
    /// check cannot replace a lookup in the map.
    /// </summary>
    public const short IdTraduction = 1;

    public const short IdTraductionAdaptationSecondaire = 2;

    public const short IdOeuvreCritique = 3;

    public const short IdOeuvreAnnotee = 5;

    public const short IdOeuvrePrefacee = 10;

    public const short IdMentionAuteursIdeeOr = 24;

    public const short IdAdaptationTheatre = 29;

    public const short IdAdaptationJeunesse = 30;

    public const short IdAdaptationBD = 31;

    public const short IdTraductionAdaptationDérivée = 34;

    public const short IdOeuvreModifiee = 35;

    /// <summary>
    /// Codes keep the ligature and accents, e.g. 5 maps to "œuvreAnnotée", so ordinal string
    /// comparisons must match that exact spelling; 2 and 34 differ only by their final S and D.
    /// </summary>
    public static IDictionary<short, string> GetKnownIdCodePairs()
    {
      return new Dictionary<short, string>
      {
        {IdTraduction, "traduction"},
        {IdTraductionAdaptationSecondaire, "traductionAdaptationTypeS"},
        {IdOeuvreCritique, "œuvreCritique"},
        {IdOeuvreAnnotee, "œuvreAnnotée"},
        {IdOeuvrePrefacee, "œuvrePréfacée"},
        {IdMentionAuteursIdeeOr, "mentionsAuteursIdeeOriginale"},
        {IdAdaptationTheatre, "adaptationTheatre"},
        {IdAdaptationJeunesse, "adaptationJeunesse"},
        {IdAdaptationBD, "adaptationBD"},
        {IdTraductionAdaptationDérivée, "traductionAdaptationTypeD"},
        {IdOeuvreModifiee, "œuvreModifiée"}
      };
    }
  }
}
