/*
 * Byte-backed members taken from the Type constants, so a code casts straight to its member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Oeuvre
{
    public enum TypeEnum : byte
    {
        Inconnu = Type.IdInconnu,
        Princeps = Type.IdPrinceps,
        Dérivée = Type.IdDerive,
        Secondaire = Type.IdSecondaire
    }
}
