/*
 * Zero is the only protection id defined here.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class Protection
    {
        // Physique ou technique
        public const byte IdPasDeProtection = 0;
    }
}
