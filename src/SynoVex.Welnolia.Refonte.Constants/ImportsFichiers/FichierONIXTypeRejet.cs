/*
 * Byte reasons an ONIX record is rejected: 0 for none, 1 to 8 for a missing item such as market,
 * price or VAT, and 9 for failed required conditions.
 */
namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class FichierONIXTypeRejet
    {
        public const byte Néant = 0;
        public const byte PasDeMarché = 1;
        public const byte PasDePays = 2;
        public const byte PasDeDevise = 3;
        public const byte PasDeDateParution = 4;
        public const byte PasDisponibilité = 5;
        public const byte PasPrixTTC = 6;
        public const byte PasTVA = 7;
        public const byte PasDeFormat = 8;
        public const byte ErreurConditionsRequises = 9;
    }
}
