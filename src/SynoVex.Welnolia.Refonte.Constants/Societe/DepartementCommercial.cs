/*
 * Holds the DCAJ prefix, which is applied to a legal actor id, and a 13-character limit on the
 * distributor CNUF.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
  public static class DepartementCommercial
  {
    public const int CnufDistributeurMaxLength = 13;

    public const string NoCalipsePrefix = "DCAJ";

    public static string NoCalipse(int idActeurJuridique)
    {
      return NoCalipsePrefix + idActeurJuridique.ToString();
    }
  }
}
