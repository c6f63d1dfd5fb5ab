/*
 * Builds the OEU-prefixed number of a work and caps its summary at 400 characters.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Oeuvre
{
  public static class Oeuvre
  {
    public const string NoCalipsePrefix = "OEU";

    public const int ResumeMaxLength = 400;

    public static string NoCalipse(int idOeuvre)
    {
      return NoCalipsePrefix + idOeuvre.ToString();
    }
  }
}
