/*
 * Byte states of a paper ONIX movement, from 0 not processed to 5 rejected, including a non-unique
 * EAN state.
 */
namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class FichierONIXPapierEtatMouvement
    {
        public const byte NonTraité = 0;
        public const byte Traité = 1;
        public const byte Abandonné = 2;
        public const byte Erreur = 3;
        public const byte EANNonUnique = 4;
        public const byte Rejeté = 5;
    }
}
