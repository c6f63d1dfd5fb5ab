/*
 * Byte-backed contributor roles numbered 1 to 4, with no zero member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Auteur
{
    public enum RoleContribution : byte
    {
        Principal = 1,
        Traducteur = 2,
        Editeur = 3,
        Autre = 4
    }
}
