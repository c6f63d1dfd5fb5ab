/*
 * Short media codes running without gaps from 0, which is IdInconnu, to 17. They are stored as
 * short, unlike the byte codes in the neighbouring lists. As constants, they are copied into
 * calling assemblies at compile time, so changing a number here needs those callers rebuilt before
 * they see it.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Oeuvre
{
    public static class Media
    {
        public const short IdInconnu = 0;
        public const short IdOeuvresTexteImprime = 1;
        public const short IdPartitions = 2;
        public const short IdOeuvresBandeDessinee = 3;
        public const short IdOeuvresGraphiques = 4;
        public const short IdOeuvresPlastiques = 5;
        public const short IdOeuvresAudio = 6;
        public const short IdOeuvresRadiophoniques = 7;
        public const short IdOeuvresMusicales = 8;
        public const short IdOeuvresAudioVideo = 9;
        public const short IdOeuvresTelevisuelles = 10;
        public const short IdOeuvresCinematographiques = 11;
        public const short IdOeuvresAnimation = 12;
        public const short IdOeuvresChoregraphiques = 13;
        public const short IdOeuvresPeriodiques = 14;
        public const short IdOeuvresElectroniques = 15;
        public const short IdJeuxVideo = 16;
        public const short IdOeuvresAutresMedias = 17;
    }
}
