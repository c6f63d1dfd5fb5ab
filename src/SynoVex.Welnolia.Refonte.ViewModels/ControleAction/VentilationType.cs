/*
 * Four ventilation options, with fixed values from 0 to 3.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction
{
    public enum VentilationType
    {
        IdType = 0,
        Priorite = 1,
        Bloquant = 2,
        IdPoleSaisie = 3
    }
}
