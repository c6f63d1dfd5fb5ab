/*
 * Byte-backed change kinds 1 to 3; the default value 0 is not a member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Lucene
{
    public enum TypeChangement : byte
    {
        Ajouté = 1,
        Modifié = 2,
        Supprimé = 3
    }
}
