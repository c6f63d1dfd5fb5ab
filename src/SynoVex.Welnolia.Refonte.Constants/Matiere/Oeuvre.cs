/*
 * Forms the matière number of a work by prefixing MAOEU, which differs from the OEU number built
 * in Constants.Oeuvre.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  public static class Oeuvre
  {
    public const string NoCalipseMatierePrefix = "MAOEU";

    public static string NoCalipseMatiere(int idOeuvre)
    {
      return NoCalipseMatierePrefix + idOeuvre.ToString();
    }
  }
}
