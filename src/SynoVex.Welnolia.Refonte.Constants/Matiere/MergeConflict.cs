/*
 * Numbers the outcomes a merge check can report, from 1 to 11, and GetLibelle turns each one into
 * a French message for display.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  public static class MergeConflict
  {
    /// <summary>
    /// Codes 1 and 2 carry the Error suffix and codes 3 to 6 the Warning suffix; codes 7 to 11
    /// carry neither.
    /// </summary>
    public const byte CategorieDifférenteError = 1;

    public const byte DoubleObvolioError = 2;

    public const byte DoubleFormeAutoritéWarning = 3;

    public const byte DoubleAuteurWarning = 4;

    public const byte SimpleAuteurWarning = 5;

    public const byte DoubleOeuvreWarning = 6;

    public const byte Identique = 7;

    public const byte TypeEmploi = 8;

    /// <summary>
    /// The last three codes report a field that differs between the two records: geographic
    /// subdivision, general orientation reference and general equivalence reference.
    /// </summary>
    public const byte SubdivisionGeo = 9;
    public const byte RenvoiOrientation = 10;
    public const byte RenvoiEquivalence = 11;

    /// <summary>
    /// Each constant has its own case. Any byte outside 1 to 11, including 0, falls to the default
    /// and returns "?" instead of throwing, so adding a constant also needs a case here.
    /// </summary>
    public static string GetLibelle(byte id)
    {
      switch (id)
      {
        case CategorieDifférenteError:
          return "Les catégories en correspondent pas";
        case DoubleObvolioError:
          return "Impossible de fussionner 2 fiches ObvoLio";
        case DoubleFormeAutoritéWarning:
          return "2 formes autorités Welnolia détectées. L'autorité cible sera conservée";
        case DoubleAuteurWarning:
          return "Cette fusion provoque la fusion de fiches auteurs";
        case SimpleAuteurWarning:
          return "La fusion aura une incidence sur une fiche auteur";
        case DoubleOeuvreWarning:
          return "Impact sur des oeuvres et des enregistrements";
        // Code 7 is the case where a record would be merged with itself.
        case Identique:
          return "Impossible de fussionner une fiche avec elle-même";
        case TypeEmploi:
          return "Type d'emploi différent";
        case SubdivisionGeo:
          return "Subdivision géographique différent";
        case RenvoiOrientation:
          return "Renvoi général d'orientation différent";
        case RenvoiEquivalence:
          return "Renvoi général d'équivalence différent";
        default:
          return "?";
      }
    }
  }
}
