/*
 * Consecutive byte state codes 1 to 7; no entry is 0, so an unset byte matches none of them.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Lot
{
    public static class Etat
    {
        public const byte IdCree = 1;
        public const byte IdNomme = 2;
        public const byte IdValideCRE = 3;
        public const byte IdValideSCAN = 4;
        public const byte IdValideCOE = 5;
        public const byte IdValideCRED = 6;
        public const byte IdValideRedacteur = 7;
    }
}
