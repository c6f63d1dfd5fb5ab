/*
 * One-letter string codes for deletion, creation, modification and extraction movements, compared
 * as strings, not chars.
 */
namespace SynoVex.Welnolia.Refonte.Constants.DILICOM
{
    public static class CodeMouvement
    {
        public const string Suppression = "S";
        public const string Creation = "C";
        public const string Modification = "M";
        public const string Extraction = "E";
    }
}
