/*
 * Binds the shared AP/LDS line view model to the AP line model type, with no extra behaviour.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class PlanningAPLineViewModel : PlanningAP_LDSLineViewModel<LineAP>
    {
        public PlanningAPLineViewModel(LineAP line)
            : base(line)
        {
        }
    }
}
