/*
 * Builds two numbers from one person id: an author number with AUPP and a matière number with
 * MAPP, so 9 yields "AUPP9" and "MAPP9".
 */
namespace SynoVex.Welnolia.Refonte.Constants.Personne
{
  public static class Personne
  {
    public const string NoCalipseAuteurPrefix = "AUPP";
    public const string NoCalipseMatierePrefix = "MAPP";

    public static string NoCalipseAuteur(int idPersonne)
    {
      return NoCalipseAuteurPrefix + idPersonne.ToString();
    }

    public static string NoCalipseMatiere(int idPersonne)
    {
      return NoCalipseMatierePrefix + idPersonne.ToString();
    }
  }
}
