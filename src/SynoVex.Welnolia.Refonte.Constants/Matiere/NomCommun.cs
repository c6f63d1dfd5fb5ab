/*
 * Prefixes MANC to a common-noun id to build its matière number; 8 gives "MANC8".
 */
namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  public static class NomCommun
  {
    public const string NoCalipseMatierePrefix = "MANC";

    public static string NoCalipseMatiere(int idNomCommun)
    {
      return NoCalipseMatierePrefix + idNomCommun.ToString();
    }
  }
}
