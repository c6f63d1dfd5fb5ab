/*
 * Builds the matière number of a genre/form entry by prefixing MAFG to the id, so 12 gives
 * "MAFG12".
 */
namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  public static class GenreForme
  {
    public const string NoCalipseMatierePrefix = "MAFG";

    public static string NoCalipseMatiere(int idNomCommun)
    {
      return NoCalipseMatierePrefix + idNomCommun.ToString();
    }
  }
}
