/*
 * Byte ids for title links: none, preceded by, followed by.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public static class TypeTitre
    {
        public const byte IdAucun = 0;
        public const byte IdPrecedeDe = 1;
        public const byte IdSuiviDe = 2;
    }
}
