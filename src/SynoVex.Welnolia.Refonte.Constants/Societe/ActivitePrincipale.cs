/*
 * Short-backed activities 0 to 6, with Inconnu at 0, so an unset value reads as that member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
    public enum ActivitePrincipale : short
    {
        Inconnu = 0,
        Edition = 1,
        AutoEdition = 2,
        Commercialisation = 3,
        Diffusion = 4,
        Distribution = 5,
        DiffusionDistribution = 6
    }
}
