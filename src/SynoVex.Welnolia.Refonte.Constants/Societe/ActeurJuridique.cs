/*
 * Forms a legal actor's number by prefixing AJ to its id.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
  public static class ActeurJuridique
  {
    public const string NoCalipsePrefix = "AJ";

    public static string NoCalipse(int id)
    {
      return NoCalipsePrefix + id.ToString();
    }
  }
}
