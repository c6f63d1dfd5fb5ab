/*
 * "A paraître" planning screen that plugs the LivresHebdo service's AP operations into the shared
 * generic planning base. Each override opens a service connection, makes one proxy call and
 * disposes the connection through using. The base class decides when these overrides run.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class PlanningAPViewModel : PlanningAP_LDSViewModel<PlanningAPLineViewModel, LineAP>
    {
        public PlanningAPViewModel()
        {
            Title = "Rubrique «A Paraître LH»";
            ToolTip = "Le planning de la rubrique A paraître";
        }

        protected override Tuple<int, Planning> GetPlanning(int year)
        {
            using (var service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // The requested year is paired with the planning returned by the service.
                return Tuple.Create(year, service.Proxy.GetPlanningAP(year));
            }
        }

        protected override Tuple<int, bool> UpdatePlanning(PlanningAPLineViewModel line)
        {
            using (var service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // Sends the edited line model and returns the service's tuple unchanged.
                // PlanningViewModel passes its two items to SetEnregistrementCount.
                return service.Proxy.UpdatePlanningAP(line.Line);
            }
        }

        protected override Tuple<int, bool>[] GetEnregistrementCount(int[] keys)
        {
            using (var service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // Takes all keys in one call and returns one tuple per key as produced by the
                // service.
                return service.Proxy.GetEnregistrementAPCount(keys);
            }
        }

        protected override PlanningAPLineViewModel Create(LineAP line)
        {
            return new PlanningAPLineViewModel(line);
        }

        protected override void ViewEnregistrements(PlanningAPLineViewModel line)
        {
            // A factory is passed, not a ready instance, and the line object goes with it to the
            // access-panel command.
            GlobalCommands.CreateAccessPanelIfCommand.Execute(new GlobalCommands.AccessPanelCreation(line, () => new EnregistrementListAPViewModel(line)));
        }
    }
}
