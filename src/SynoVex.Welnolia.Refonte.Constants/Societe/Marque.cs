/*
 * Builds a brand number by appending the id to the prefix M, e.g. "M27".
 */
namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
  public static class Marque
  {
    public const string NoCalipsePrefix = "M";
    
    public static string NoCalipse(int id)
    {
      return NoCalipsePrefix + id;
    }
  }
}
