/*
 * Byte states of a mini-notice movement, from 0 not processed to 5 non-unique EAN, with error and
 * wrong-EAN states between.
 */
namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class MiniNoticeEtatMouvement
    {
        public const byte NonTraité = 0x00;
        public const byte Traité = 0x01; // 1
        public const byte Abandonné = 0x02; // 2
        public const byte Erreur = 0x03;
        public const byte EanErroné = 0x04;
        public const byte EANNonUnique = 0x05;
    }
}
