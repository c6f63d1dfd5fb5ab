/*
 * Title block kinds with explicit values 1 to 4 and then 10, so values 5 to 9 are unassigned.
 */
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    public enum TypeBlocTitre
    {
        Oeuvre = 1,
        Produit = 2,
        Revue = 3,
        Serie = 4,
        Redaction = 10
    }
}
