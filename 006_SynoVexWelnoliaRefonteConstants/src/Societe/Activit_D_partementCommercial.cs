namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
    /// <summary>
    /// Uses only codes 0, 4, 5 and 6, which match ActivitePrincipale.
    /// </summary>
    public enum ActivitéDépartementCommercial : short
    {
        Inconnu = 0,
        Diffusion = 4,
        Distribution = 5,
        DiffusionDistribution = 6
    }
}
