/*
 * Value-source kinds 1 to 3; the default 0 names no member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.SuiviProduction
{
    public enum TemplateFieldTypeValeur
    {
        Formule = 1,
        SQL = 2,
        Static = 3
    }
}
