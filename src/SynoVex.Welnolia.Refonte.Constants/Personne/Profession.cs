/*
 * Names short 0 as the unknown profession code.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Personne
{
    public static class Profession
    {
        public const short IdInconnu = 0;
    }
}
