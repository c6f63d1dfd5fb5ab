/*
 * Sheet kinds 1 to 3; the default 0 names no member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.SuiviProduction
{
    public enum TemplateSheet
    {
        TotalTemplate = 1,
        RedacteurTemplate = 2,
        JourneeTemplate = 3
    }
}
