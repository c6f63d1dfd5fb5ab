/*
 * Forms the matière number of a series with the MASER prefix, unlike the SER series number.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  public static class Serie
  {
    public const string NoCalipseMatierePrefix = "MASER";

    public static string NoCalipseMatiere(int idSerie)
    {
      return NoCalipseMatierePrefix + idSerie.ToString();
    }
  }
}
