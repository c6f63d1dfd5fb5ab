/*
 * Loads the list of control/action types from the control/action service and shows each as an
 * editable line, then saves one back when its edit dialog is confirmed. The constructor calls
 * Reload, which hands BackgroundProcessViewModel.Run a fetch step (Load) and a step that consumes
 * its ICollection result (InitializeList). InitializeList rebuilds the bound collection. Every
 * line receives the same lazily created EditTypeCACommand, which opens the edit dialog for that
 * line and, on a true result, calls UpdateTypeControleAction with the line's Content.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class CATypeAccessViewModel : AccessPanelViewModel
    {
        private readonly ObservableCollection<CATypeLineViewModel> m_List;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;
        private ICommand m_EditTypeCACommand;

        /// <summary>
        /// Matches only when the argument is this class's own Type object, not a per-item key. Any
        /// other argument, including null, returns false.
        /// </summary>
        public override bool IsMatch(object argument)
        {
            return argument is System.Type && (System.Type)argument == typeof(CATypeAccessViewModel);
        }

        public CATypeAccessViewModel()
        {
            Title = "Habilitations C/A";
            m_List = new ObservableCollection<CATypeLineViewModel>();
            m_BackgroundProcess = new BackgroundProcessViewModel();
            Reload();
        }

        private void Reload()
        {
            // Load's collection result has the parameter type InitializeList expects.
            m_BackgroundProcess.Run(Load, InitializeList);
        }

        private ICollection<TypeControleActionData> Load()
        {
            // The service holder is disposed when the using block ends, after the proxy call has
            // returned the collection.
            using (var serviceHolder = ServiceFactory.CreateService<IControleActionService>())
            {
                return serviceHolder.Proxy.GetTypesControleAction();
            }
        }

        private void InitializeList(ICollection<TypeControleActionData> list)
        {
            // Clearing first lets a repeated Reload replace the lines instead of appending
            // duplicates.
            m_List.Clear();
            int index = 0;
            foreach (var model in list)
            {
                // Indexes follow the service's enumeration order, starting at 0.
                m_List.Add(new CATypeLineViewModel(index++, EditTypeCACommand, model));
            }
        }

        private void EditTypeCA(CATypeLineViewModel item)
        {
            // GetValueOrDefault turns a null dialog result into false, so only an explicit true
            // leads to the update call.
            if (EditDialogViewModel.ExecuteDialog("CATypeLine", item, string.Format("Habilitations de la C/A '{0}'", item.Libelle)).GetValueOrDefault())
            {
                using (var serviceHolder = ServiceFactory.CreateService<IControleActionService>())
                {
                    serviceHolder.Proxy.UpdateTypeControleAction(item.Content);
                }
            }
        }

        public IList<CATypeLineViewModel> List
        {
            get
            {
                return m_List;
            }
        }

        public ICommand EditTypeCACommand
        {
            get
            {
                // Created on first read, then the same instance is returned every time.
                if (m_EditTypeCACommand == null)
                {
                    m_EditTypeCACommand = new DelegateCommand<CATypeLineViewModel>(EditTypeCA);
                }
                return m_EditTypeCACommand;
            }
        }

        public BackgroundProcessViewModel BackgroundProcess
        {
            get
            {
                return m_BackgroundProcess;
            }
        }
    }
}
