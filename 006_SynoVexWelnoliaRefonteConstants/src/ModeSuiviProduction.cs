namespace SynoVex.Welnolia.Refonte.Constants
{
    /// <summary>Production-tracking modes of a user (ids of SuiviProduction_Parametre_Mode).</summary>
    public enum ModeSuiviProduction
    {
        Saisi = 1,
        LEM = 2
    }
}
