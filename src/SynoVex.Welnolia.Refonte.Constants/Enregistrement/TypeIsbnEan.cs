/*
 * Lowercase one-letter string codes marking an ISBN or EAN as correct, wrong or used.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public static class TypeIsbnEan
    {
        public const string Juste = "n";
        public const string Errone = "e";
        public const string Utilise = "u";
    }
}
