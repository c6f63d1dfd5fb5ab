/*
 * String profile codes, each equal to its name without the Id prefix; string == compares them
 * ordinally and case-sensitively.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Systeme
{
    public static class Profil
    {
        public const string IdSYNOVEX = "SYNOVEX";
        public const string IdTEC = "TEC";
        public const string IdRED = "RED";
        public const string IdCRE = "CRE";
        public const string IdCCRE = "CCRE";
    }
}
