/*
 * Lists numeric ids for digital file formats and offers one range test that groups the four audio
 * formats.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class FormatFichier
    {
        public const short IdAutre = 1;
        public const short IdHTML = 2;
        public const short IdDOC = 6;
        public const short IdPDF = 4;
        public const short IdEPUB = 8;
        public const short IdOEB = 9;
        public const short IdMobipocket = 28;
        public const short IdStreaming = 38;
        public const short IdMultiformat = 39;
        public const short IdMP3 = 40;
        public const short IdWAV = 41;
        public const short IdRealAudio = 42;
        public const short IdWMA = 43;
        public const short IdEPUBFixe = 44;

        /// <summary>MP3, WAV, RealAudio, WindowsMediaAudio</summary>
        public static bool IsAudio(short? idFormat) => idFormat is > 39 and <= 43;
    }
}
