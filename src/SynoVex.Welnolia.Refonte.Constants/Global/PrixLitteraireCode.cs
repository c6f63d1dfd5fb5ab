/*
 * Byte ids for a book's standing in a literary prize, 0 to 6; each trailing comment gives the
 * French label of its value.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class PrixLitteraireCode
    {
        public const byte IdInconnu = 0x00; // "inconnu"
        public const byte IdLaureat = 0x01; // "lauréat"
        public const byte IdSecond = 0x02; // "second"
        public const byte IdMentionSpeciale = 0x03; // "mention spéciale"
        public const byte IdShortListe = 0x04; // "short-liste"
        public const byte IdLongListe = 0x05; // "long-liste"
        public const byte IdCoLaureat = 0x06; // "co-lauréat"
    }
}
