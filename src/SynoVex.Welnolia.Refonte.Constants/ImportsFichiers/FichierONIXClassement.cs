/*
 * Byte classes of an ONIX entry: existing or new, each either kept or rejected.
 */
namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class FichierONIXClassement
    {
        public const byte Existant = 0x01;
        public const byte ExistantRejet = 0x02;
        public const byte Nouveau = 0x03;
        public const byte NouveauRejet = 0x04;
    }
}
