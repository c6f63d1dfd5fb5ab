/*
 * Byte ids of binding types, from 0 for no binding to 11; the list mixes methods such as spiral or
 * staples with materials such as leather or cloth.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class TypeReliure
    {
        public const byte IdSansReliure = 0;
        public const byte IdBroche = 1;
        public const byte IdCartonne = 2;
        public const byte IdSpirale = 3;
        public const byte IdAgrafe = 4;
        public const byte IdIntegrale = 5;
        public const byte IdDeuxPiquesMetal = 6;
        public const byte IdCuir = 7;
        public const byte IdToile = 8;
        public const byte IdDosCarreColle = 9;
        public const byte IdDosCarreCousu = 10;
        public const byte IdRelie = 11;
    }
}
