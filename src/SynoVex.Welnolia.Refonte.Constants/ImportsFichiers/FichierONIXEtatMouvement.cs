/*
 * Byte states of an ONIX import movement, numbered 0 to 17 with no gaps. They run from not
 * processed, through waiting and matching states, to processed, abandoned and invalid, followed by
 * later additions for pack, paper, and digital EAN cases.
 */
namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class FichierONIXEtatMouvement
    {
        public const byte NonTraité = 0x00;
        public const byte PrévisionCréationExNihilo = 0x01; // 1
        public const byte EnAttenteNoticePapier = 0x02; // 2
        public const byte EnAttenteWelnoliaChoix = 0x03; // 3
        public const byte EnAttenteWelnoliaEcrasement = 0x04; // 4
        public const byte EANPapier = 0x05; // 5
        public const byte EANNumériqueMultiple = 0x06; // 6
        public const byte HomothétiqueEnrichi = 0x07; // 7
        public const byte Traité = 0X08; // 8
        public const byte Abandonné = 0x09; // 9
        public const byte Invalide = 0x0A; // 10
        public const byte Pack = 0x0B; // 11
        public const byte PapierEnRedaction = 0x0C; // 12
        public const byte EanNumériqueErroné = 0x0D; //13
        /// <summary>
        /// From here the trailing decimal comments stop: 0x0E is 14, 0x0F is 15 and 0x10 is 16.
        /// </summary>
        public const byte EANNumériqueEnRéférence = 0x0E;
        public const byte SuppressionEnAttente = 0x0F;
        public const byte EnAttenteNoticeNumerique = 0x10;
        public const byte WhiteList = 0x11; // value is a guess (Izibook white-listed imprints)
    }
}
