/*
 * Short-backed enum with one member, 1; the default value 0 is unnamed.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
    public enum Produit : short
    {
        Livres = 1
    }
}
