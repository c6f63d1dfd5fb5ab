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
        DiffusionDistribution = 6,
        // sales-side activities of a commercial department: values are guesses
        SAV = 7,
        Ventes = 8,
        VentesEtSAV = 9,
        Concessionnaire = 10
    }
}
