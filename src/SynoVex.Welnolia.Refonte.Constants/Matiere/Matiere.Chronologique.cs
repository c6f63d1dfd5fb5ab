/*
 * Forms a chronological matière number by prefixing MACHR to the id; 30 gives "MACHR30".
 */
namespace SynoVex.Welnolia.Refonte.Constants.Matiere
{
  public static class Chronologique
  {
    public const string NoCalipseMatierePrefix = "MACHR";

    public static string NoCalipseMatiere(int idChronologique)
    {
      return NoCalipseMatierePrefix + idChronologique.ToString();
    }
  }
}
