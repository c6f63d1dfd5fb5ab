/*
 * Forms an exhibition number by prefixing EXPO to the id, e.g. "EXPO3".
 */
namespace SynoVex.Welnolia.Refonte.Constants.TitreForme
{
  public static class Exposition
  {
    public const string NoCalipsePrefix = "EXPO";

    public static string NoCalipse(int idExposition)
    {
      return NoCalipsePrefix + idExposition.ToString();
    }
  }
}
