namespace SynoVex.Welnolia.Refonte.Constants
{
    /// <summary>
    /// Working modes of a production follow-up user (ids of SuiviProduction.Parametre_Mode): Saisi is the AP mode.
    /// </summary>
    public enum ModeSuiviProduction
    {
        Saisi = 1,
        LEM = 2
    }
}
