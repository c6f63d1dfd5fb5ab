/*
 * Forms a title form number by prefixing TDF to the id, so 12 gives "TDF12".
 */
namespace SynoVex.Welnolia.Refonte.Constants.TitreForme
{
  public static class TitreForme
  {
    public const string NoCalipsePrefix = "TDF";

    public static string NoCalipse(int idTitreForme)
    {
      return NoCalipsePrefix + idTitreForme.ToString();
    }
  }
}
