/*
 * Prefixes MAGEO to a geographic id to form its matière number, so 5 becomes "MAGEO5".
 */
namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  public static class Geographique
  {
    public const string NoCalipseMatierePrefix = "MAGEO";

    public static string NoCalipseMatiere(int idGeographique)
    {
      return NoCalipseMatierePrefix + idGeographique.ToString();
    }
  }
}
