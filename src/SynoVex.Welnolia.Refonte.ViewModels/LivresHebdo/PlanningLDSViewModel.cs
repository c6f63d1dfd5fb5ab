/*
 * "Livre de la semaine" planning screen that plugs the LivresHebdo service's LDS operations into
 * the shared generic planning base. Each override opens a service connection, makes one proxy call
 * and disposes the connection through using. The base class decides when these overrides run.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class PlanningLDSViewModel : PlanningAP_LDSViewModel<PlanningLDSLineViewModel, LineLDS>
    {
        public PlanningLDSViewModel()
        {
            Title = "Rubrique «LDS LH»";
            ToolTip = "Le planning de la rubrique Livre de la semaine";
        }

        protected override Tuple<int, Planning> GetPlanning(int year)
        {
            using (var service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // The requested year is paired with the planning returned by the service.
                return Tuple.Create(year, service.Proxy.GetPlanningLDS(year));
            }
        }

        protected override Tuple<int, bool> UpdatePlanning(PlanningLDSLineViewModel line)
        {
            using (var service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // Sends the edited line model and returns the service's tuple unchanged.
                // PlanningViewModel passes its two items to SetEnregistrementCount.
                return service.Proxy.UpdatePlanningLDS(line.Line);
            }
        }

        protected override Tuple<int, bool>[] GetEnregistrementCount(int[] keys)
        {
            using (var service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // Takes all keys in one call and returns one tuple per key as produced by the
                // service.
                return service.Proxy.GetEnregistrementLDSsCount(keys);
            }
        }

        protected override PlanningLDSLineViewModel Create(LineLDS line)
        {
            return new PlanningLDSLineViewModel(line);
        }

        protected override void ViewEnregistrements(PlanningLDSLineViewModel line)
        {
            // A factory is passed, not a ready instance, and the line object goes with it to the
            // access-panel command.
            GlobalCommands.CreateAccessPanelIfCommand.Execute(new GlobalCommands.AccessPanelCreation(line, () => new EnregistrementListLDSViewModel(line)));
        }
    }
}
