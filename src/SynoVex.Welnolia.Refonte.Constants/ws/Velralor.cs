/*
 * Builds an external identifier by prefixing EAF to the id; 5 becomes "EAF5".
 */
namespace SynoVex.Welnolia.Refonte.Constants.ws
{
  public static class Velralor
  {
    public const string IdExterneVelralorPrefix = "EAF";

    public static string IdExterneVelralor(int id)
    {
      return IdExterneVelralorPrefix + id.ToString();
    }
  }
}
