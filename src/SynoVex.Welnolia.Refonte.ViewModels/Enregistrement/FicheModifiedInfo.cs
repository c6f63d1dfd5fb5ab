/*
 * Declares an empty class with no members or behavior.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class FicheModifiedInfo
    {
    }
}
