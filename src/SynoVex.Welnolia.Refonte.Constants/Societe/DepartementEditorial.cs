/*
 * Forms an editorial department number by prefixing DE to the id, e.g. "DE4".
 */
namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
  public static class DepartementEditorial
  {
    public const string NoCalipsePrefix = "DE";

    public static string NoCalipse(int id)
    {
      return NoCalipsePrefix + id.ToString();
    }
  }
}
