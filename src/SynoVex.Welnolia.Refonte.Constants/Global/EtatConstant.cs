/*
 * Byte-backed record states from 0, @default, to 4, Valide, plus the display label used for a
 * proposed record.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public enum Etat : byte
    {
        @default = 0,
        Propose = 1,
        AVerifier = 2,
        Classe = 3,
        Valide = 4
    }

    public static class EtatEnregistrement
    {
        public const string ProposeLibelle = "En cours de rédaction";
    }
}
