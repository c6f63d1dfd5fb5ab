/*
 * Numbers the kinds of saved query from 1 to 15 and maps them to French labels with accents,
 * spaces and parentheses rather than code-style identifiers.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Systeme
{
  public static class TypeRequeteSauvee
  {
    public const byte Enregistrement = 1;

    public const byte Auteur_Rapide = 2;

    public const byte Auteur_Personne = 3;

    public const byte Auteur_Collectivite = 4;

    public const byte Auteur_Congres = 5;

    public const byte Serie = 6;

    public const byte Societe_Rapide = 7;

    public const byte Societe_ActeurJuridique = 8;

    public const byte Societe_Marque = 9;

    public const byte Societe_Contact = 10;

    public const byte Oeuvre = 11;

    public const byte Matiere = 12;

    public const byte Blob = 13;

    public const byte ControleAction = 14;

    /// <summary>
    /// Lot is the highest value, 15, and GetKnownIdCodePairs has no entry for it, so a label lookup
    /// for 15 finds nothing.
    /// </summary>
    public const byte Lot = 15; // value is a guess (Lot/ScanAccesViewModel saves lot queries)

    /// <summary>
    /// Holds fourteen entries, from Enregistrement to ControleAction. The labels are human-readable
    /// text such as "Auteur (Rapide)", Auteur_Personne maps to just "Personne", and Blob maps to
    /// "Elements de couverture".
    /// </summary>
    public static IDictionary<byte, string> GetKnownIdCodePairs()
    {
      return new Dictionary<byte, string>
      {
        {Enregistrement, "Enregistrement"},
        {Auteur_Rapide, "Auteur (Rapide)"},
        {Auteur_Personne, "Personne"},
        {Auteur_Collectivite, "Collectivité"},
        {Auteur_Congres, "Congrès"},
        {Serie, "Série"},
        {Societe_Rapide, "Société (Rapide)"},
        {Societe_ActeurJuridique, "Acteur Juridique"},
        {Societe_Marque, "Marque"},
        {Societe_Contact, "Contact"},
        {Oeuvre, "Oeuvre"},
        {Matiere, "Matière"},
        {Blob, "Elements de couverture"},
        {ControleAction, "Contrôle/Action"},
      };
    }
  }
}
