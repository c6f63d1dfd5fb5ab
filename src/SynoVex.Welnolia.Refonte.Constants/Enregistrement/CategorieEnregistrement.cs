/*
 * Byte-backed record categories, with 0 unknown and 4 for deleted records.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public enum CategorieEnregistrement : byte
    {
        Inconnu = 0,
        Oeuvre = 1,
        Revue = 2,
        Produit = 3,
        Supprimé = 4
    }
}
