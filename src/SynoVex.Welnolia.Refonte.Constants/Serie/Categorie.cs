/*
 * Numbers series categories from 0 to 6 and maps every one of them, 0 included, to a code.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Serie
{
  public static class Categorie
  {
    public const byte IdInconnu = 0;

    public const byte IdCollection = 1;

    public const byte IdSectionCatalogue = 2;

    public const byte IdRevue = 3;

    public const byte IdJournal = 4;

    public const byte IdPublicationRecurrente = 5;

    public const byte IdPublicationPlusieursVolumes = 6;

    /// <summary>
    /// The map covers all seven ids, so each declared category has a code; 6 maps to the short form
    /// "ppv" and 2 to "sectionDeCatalogue".
    /// </summary>
    public static IDictionary<byte, string> GetKnownIdCodePairs()
    {
      return new Dictionary<byte, string>
      {
        {IdInconnu, "inconnu"},
        {IdCollection, "collection"},
        {IdSectionCatalogue, "sectionDeCatalogue"},
        {IdRevue, "revue"},
        {IdJournal, "journal"},
        {IdPublicationRecurrente, "publicationRecurrente"},
        {IdPublicationPlusieursVolumes, "ppv"},
      };
    }
  }
}
