/*
 * Byte states of a file import movement, 0 to 9: not processed, processed and abandoned, then
 * specific faults about the EAN, publication status, price or currency, and a general error.
 */
namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class FichierPeterLangEtatMouvement
    {
        public const byte NonTraité = 0x00;
        public const byte Traité = 0x01; // 1
        public const byte Abandonné = 0x02; // 2
        public const byte EANInconnu = 0x03; // 3
        public const byte EANNonUnique = 0x04; // 4
        public const byte AParaîtreSurParu = 0x05; // 5
        public const byte PrixNonHT = 0X06; // 6
        public const byte Prix0SurParu = 0x07; // 7
        public const byte NonEur = 0x08; // 8
        public const byte Erreur = 0x09; // 9
    }
}
