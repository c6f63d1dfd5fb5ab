/*
 * Pairs an EntiteReference with an arbitrary extra parameter object.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class ParameterizedEntiteReference
    {
        public EntiteReference EntiteReference;
        public object Parameter;
    }
}
