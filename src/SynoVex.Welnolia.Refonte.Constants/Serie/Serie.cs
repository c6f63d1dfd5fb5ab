/*
 * Holds the SER number prefix and the field length limits for a series.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Serie
{
  public static class Serie
  {
    public const string NoCalipsePrefix = "SER";

    /// <summary>
    /// Nine characters fit an ISSN's eight characters plus its hyphen.
    /// </summary>
    public const int ISSN_MaxLength = 9;

    /// <summary>
    /// With int.MaxValue as the limit, presentation and instructions have no practical cap.
    /// </summary>
    public const int Presentation_MaxLength = int.MaxValue;

    public const int Consigne_MaxLength = int.MaxValue;

    public const int DateDebut_MaxLength = 10;

    public const int DateFin_MaxLength = 10;

    public const int MentionResponsabilite_MaxLength = 400;

    public static string NoCalipse(int id)
    {
      return NoCalipsePrefix + id.ToString();
    }
  }
}
