/*
 * Byte ids 1 to 9 for physical characteristics, named only by short codes; no constant holds zero.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class Caracteristique
    {
        public const byte Id_DI = 1;
        public const byte Id_DN = 2;
        public const byte Id_DS = 3;
        public const byte Id_DT = 4;
        public const byte Id_DTI = 5;
        public const byte Id_DTS = 6;
        public const byte Id_LA = 7;
        public const byte Id_MUI = 8;
        public const byte Id_MUL = 9;
    }
}
