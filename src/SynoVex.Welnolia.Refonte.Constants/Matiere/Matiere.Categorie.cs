using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  /// <summary>
  /// Subject categories; 0 is the default and has no code in the dictionary.
  /// </summary>
  public static class Categorie
  {
    public const byte @default = 0;

    public const byte IdNomCommun = 1;

    public const byte IdNomPersonne = 2;

    public const byte IdCollectivite = 3;

    public const byte IdNomGeographique = 4;

    public const byte IdChronologique = 5;

    public const byte IdOeuvre = 6;

    public const byte IdSerie = 7;

    public const byte IdGenreForme = 8;

    public static IDictionary<byte, string> GetKnownIdCodePairs()
    {
      return new Dictionary<byte, string>
      {
        {IdNomCommun, "nomCommun"},
        {IdNomPersonne, "nomPersonne"},
        {IdCollectivite, "collectivite"},
        {IdNomGeographique, "geographique"},
        {IdChronologique, "chronologique"},
        {IdOeuvre, "oeuvre"},
        {IdSerie, "serie"},
        {IdGenreForme, "genreforme"},
      };
    }

    /// <summary>
    /// Liste des catégories pour laquelle un changement de catégorie est possible
    /// </summary>
    public static readonly byte[] MatieresAuteursChangementCategorieOnlyList = new[]
    {
      IdNomGeographique,
      IdChronologique,
      IdNomCommun,
      IdSerie,
      IdOeuvre,
      IdNomPersonne,
      IdCollectivite,
      IdGenreForme
    };

    /// <summary>
    /// Lorsque l'on passe d'une matière à l'autre, il faut changer de table, de struct, de genre de posemétadonnées
    /// conséquentes
    /// </summary>
    public static readonly byte[] MatiereSameCategorieBddStructOnlyList = new[]
    {
      IdNomGeographique,
      IdChronologique,
      IdNomCommun,
      IdGenreForme
    };
  }
}
