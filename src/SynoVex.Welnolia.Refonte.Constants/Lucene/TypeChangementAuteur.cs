/*
 * Four byte-backed change kinds, 1 to 4, with modification split into two members.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Lucene
{
    public enum TypeChangementAuteur : byte
    {
        Ajouté = 1,
        ModifiéSansForme = 2,
        ModifiéForme = 3,
        Supprimé = 4
    }
}
