/*
 * Byte ids of product families, numbered 1 to 14 without gaps.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class Famille
    {
        /// <summary>
        /// Ids start at 1, so a zero byte matches no family constant.
        /// </summary>
        public const byte IdLivres = 1;
        public const byte IdRevues = 2;
        public const byte IdMusiqueImprimee = 3;
        public const byte IdPacksLibraires = 4;
        public const byte IdPlanches = 5;
        public const byte IdJeuxNonElectroniques = 6;
        public const byte IdImageriePapeterie = 7;
        public const byte IdDocumentsAudio = 8;
        public const byte IdDocumentsVideo = 9;
        public const byte IdLogiciels = 10;
        public const byte IdCartes = 11;
        public const byte IdFichiersNumeriques = 12;
        // families of the default VAT rule: values are guesses
        public const byte IdCDRomDVDRom = 13;
        public const byte IdAutres = 14;
    }
}
