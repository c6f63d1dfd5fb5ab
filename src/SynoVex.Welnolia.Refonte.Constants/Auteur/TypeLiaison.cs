/*
 * Byte ids for links between two names, each pseudonym relation paired with its reverse direction,
 * and zero for unknown.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Auteur
{
    public static class TypeLiaison
    {
        public const byte IdInconnu = 0;
        public const byte IdEstPseudonymeDe = 1;
        public const byte IdAPourPseudonyme = 2;
        public const byte IdEstPseudonymeCollectifDe = 3;
        public const byte IdAPourPseudonymeColletif = 4;
    }
}
