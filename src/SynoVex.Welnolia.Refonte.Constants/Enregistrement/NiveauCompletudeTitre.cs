/*
 * Byte levels of title completeness: 0 is new, 1 to 4 mark validated steps, and 255, the byte
 * maximum, marks complete.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public static class NiveauCompletudeTitre
    {
        public const byte IdNouveau = 0;
        public const byte IdComplet = 255;
        public const byte IdLienOeuvreValide = 1;
        public const byte IdTitreValide = 2;
        public const byte IdContributionsValide = 3;
        public const byte IdTitreFormeValide = 4;
    }
}
