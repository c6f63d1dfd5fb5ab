/*
 * Byte stages of a completion status, running 0 to 4 from waiting to complete, followed by
 * abandoned, rejected and out-of-scope end states.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DILICOM
{
    public static class Completion
    {
        public const byte EnAttente = 0x00;
        public const byte Inspecte = 0x01;
        public const byte NiveauArticle = 0x02;
        public const byte NiveauDistribution = 0x03;
        public const byte Complete = 0x04;

        public const byte Abandonne = 0x05;

        public const byte Rejete = 0x06; // Mouvement

        public const byte HorsPerimetre = 0x07; // Mouvement
    }
}
