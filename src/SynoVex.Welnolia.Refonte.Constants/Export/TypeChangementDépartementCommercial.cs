/*
 * Byte-backed kinds of change to a commercial department: added, deleted, modified.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Export
{
    public enum TypeChangementDépartementCommercial : byte
    {
        Ajouté = 1,
        Supprimé = 2,
        Modifié = 3
    }
}
