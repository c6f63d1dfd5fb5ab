/*
 * Int-backed reasons 1 to 3; the default value 0 names no member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.SuiviProduction
{
    public enum AbsentRaison
    {
        JourFerie = 1,
        ReposHebdomadaire = 2,
        Autre = 3
    }
}
