/*
 * Keeps a process-wide, ranked list of saved queries fetched from the system service and drives
 * the dialogs that load, save, rename, delete and reorder them. Reload replaces the whole List
 * with the server's list, and SaveQuery and DeleteQuery call it after a successful write. The
 * management dialog opened by GestionCommand changes List locally through the inherited
 * ranked-list operations and Edit. CloseDialogCommand then writes the deletions and ranks back to
 * the server. As an IEditableObject, CancelEdit discards local changes by reloading, and EndEdit
 * sends the whole list in one call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class SavedQueriesViewModel : RankedListViewModel<RankedListItemViewModel<SavedQueriesViewModel, SavedQueryViewModel>>, IEditableObject
    {
        /// <summary>
        /// Shared instance, created lazily by Instance and cleared by Terminate; both take the same
        /// lock.
        /// </summary>
        private static SavedQueriesViewModel m_Instance;
        
        public static SavedQueriesViewModel Instance
        {
            get
            {
                // Double-checked. The outer test skips locking once the instance exists. The inner
                // test stops two threads that both passed the outer test from each creating an
                // instance.
                if (m_Instance == null)
                {
                    lock (typeof(SavedQueryViewModel))
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new SavedQueriesViewModel();
                        }
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Drops the shared instance, so the next read of Instance builds a new one through the
        /// constructor.
        /// </summary>
        public static void Terminate()
        {
            lock (typeof(SavedQueryViewModel))
            {
                m_Instance = null;
            }
        }

        int countList;

        public SavedQueriesViewModel()        
        {
            countList = List.Count();

            // Fetches from the server only when the inherited List starts out empty.
            if (List.Count() == 0)
            {
                Reload();
            }
        }
        
        public void Reload()
        {
            // The list is fetched before List is cleared, so a failing service call leaves the
            // current items in place. The error is shown in a dialog rather than thrown.
            try
            {
                IList<RequeteSauvee> queryList;
                using (ServiceHolder<ISystemeService> serviceHolder = ServiceFactory.CreateService<ISystemeService>())
                {
                    queryList = serviceHolder.Proxy.GetQuerList();
                }
                List.Clear();
                foreach (RequeteSauvee query in queryList)
                {
                    // Each query is wrapped in a ranked item owned by this view model, in the
                    // order the server returns them.
                    List.Add(new RankedListItemViewModel<SavedQueriesViewModel, SavedQueryViewModel>(this, new SavedQueryViewModel(query)));
                }
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }
                
        /// <summary>
        /// Lazy: List is read when the result is enumerated, not when this is called, so a later
        /// Reload changes what it yields.
        /// </summary>
        public IEnumerable<SavedQueryViewModel> GetFilteredView(byte idTypeRequeteSauvee)
        {
            foreach (RankedListItemViewModel<SavedQueriesViewModel, SavedQueryViewModel> item in List)
            {
                if (item.Content.IdType == idTypeRequeteSauvee)
                {
                    yield return item.Content;
                }
            }
        }
        
        public SavedQueryViewModel LoadQuery(byte idTypeRequeteSauvee)
        {
            // The picker is built on the shared Instance, not on this object. The method returns
            // null when the dialog is not confirmed.
            QueryListViewModel vm = new QueryListViewModel(Instance, idTypeRequeteSauvee);
            if (vm.ExecuteDialog("QueryList", "DialogWindow", "Charger une requête") == true)
            {
                return vm.SelectedValue;
            }
            return null;
        }

        public bool SaveQuery(byte idTypeRequeteSauvee, string searchExpressionText, object model, out string queryName)
        {
            QuerySaveViewModel vm = new QuerySaveViewModel();
            // Loops until the user cancels or the query is stored. A false result from the first
            // save call, which passes false as its last argument, is treated as a name clash. The
            // user can then answer yes, which repeats the call with true, or no, which reopens the
            // dialog with the typed name kept in vm. A service error is shown and also reopens the
            // dialog. The method returns true only after a store, with queryName set and the list
            // reloaded.
            while (true)
            {
                if (vm.ExecuteDialog("QuerySave", "DialogWindow", "Sauver une requête") != true)
                {
                    queryName = null;
                    return false;
                }
                try
                {
                    using (ServiceHolder<ISystemeService> serviceHolder = ServiceFactory.CreateService<ISystemeService>())
                    {
                        if (serviceHolder.Proxy.SaveQuery(vm.QueryName, idTypeRequeteSauvee, searchExpressionText, model, false))
                        {
                            break;
                        }
                    }
                    if (UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Question, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.YesNo, string.Format("\"{0}\" existe déjà. Voulez-vous remplacer cette requête?", vm.QueryName), "Libellé existant") == SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.Yes)
                    {
                        using (ServiceHolder<ISystemeService> serviceHolder = ServiceFactory.CreateService<ISystemeService>())
                        {
                            serviceHolder.Proxy.SaveQuery(vm.QueryName, idTypeRequeteSauvee, searchExpressionText, model, true);
                        }
                        break;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionDialogViewModel.ShowDialog(ex);
                }
            }
            
            queryName = vm.QueryName;
            Reload();
            return true;
        }

        private void DuplicateQueryNameWarning(string queryName)
        {
            UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Warning, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, string.Format("\"{0}\" existe déjà. Veuillez choisir un autre nom, ou annuler l'opération", queryName), "Libellé existant");
        }
        
        public void EditQuery(SavedQueryViewModel item)
        {
            // Renames on the server at once. A false result from UpdateQuery is treated as a
            // duplicate name: a warning is shown and the dialog reopens. The item's name changes
            // only after the server accepts it, and cancelling keeps the old name.
            QuerySaveViewModel vm = new QuerySaveViewModel { QueryName = item.QueryName };
            while (true)
            {
                if (vm.ExecuteDialog("QuerySave", "DialogWindow", "Editer le libelle d'une requête") != true)
                {
                    return;
                }
                try
                {
                    using (ServiceHolder<ISystemeService> serviceHolder = ServiceFactory.CreateService<ISystemeService>())
                    {
                        if (serviceHolder.Proxy.UpdateQuery(item.Id, vm.QueryName, 0))
                        {
                            break;
                        }
                    }
                    DuplicateQueryNameWarning(vm.QueryName);
                }
                catch (Exception ex)
                {
                    ExceptionDialogViewModel.ShowDialog(ex);
                }
            }
            item.QueryName = vm.QueryName;
        }
        
        public void DeleteQuery(SavedQueryViewModel item)
        {
            // Deletes on the server, then rebuilds List from it. If a call throws, List is left as
            // it was and the error is shown.
            try
            {
                using (ServiceHolder<ISystemeService> serviceHolder = ServiceFactory.CreateService<ISystemeService>())
                {
                    serviceHolder.Proxy.DeleteQuery(item.Id);
                }
                OnPropertyChanged("List");
                Reload();
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }
      
        private ICommand m_CloseDialogCommand;
        public ICommand CloseDialogCommand
        {
            get
            {
                if (m_CloseDialogCommand == null)
                {
                    m_CloseDialogCommand = new DelegateCommand(() => { Save(); });
                }
                return m_CloseDialogCommand;
            }
        }

        /// <summary>
        /// Reconciles the server with the List edited in the management dialog. Each server query
        /// whose Id no longer appears in List is deleted. Then each remaining item is updated with
        /// its name and current Rank, so the order chosen in the dialog is stored. Finally the
        /// dialog is ended with false.
        /// </summary>
        private void Save()
        {
            IList<RequeteSauvee> list;
            using (ServiceHolder<ISystemeService> serviceHolder = ServiceFactory.CreateService<ISystemeService>())
            {
                list = serviceHolder.Proxy.GetQuerList();
            }
            // Lazy query: Count and the foreach below each evaluate it against the fetched list.
            var listToRemove = list.Where(p => !List.Any(p2 => p2.Content.Id == p.Id));
            if (listToRemove.Count() > 0)
            {
                foreach (var item in listToRemove)
                {
                    using (ServiceHolder<ISystemeService> serviceHolder = ServiceFactory.CreateService<ISystemeService>())
                    {
                        serviceHolder.Proxy.DeleteQuery(item.Id);
                    }
                }
            }
            using (ServiceHolder<ISystemeService> serviceHolder = ServiceFactory.CreateService<ISystemeService>())
            {
                foreach (var item in List)
                {
                    serviceHolder.Proxy.UpdateQuery(item.Content.Model.Id, item.Content.Model.QueryName, item.Rank);
                }
            }

            this.EndDialog(false);
        }

        private ICommand m_GestionCommand;
        public ICommand GestionCommand
        {
            get
            {
                if (m_GestionCommand == null)
                {
                    m_GestionCommand = new DelegateCommand(() =>
                        {
                            // Opens this same object as the management dialog; CloseDialogCommand
                            // is what saves and closes it.
                            this.ExecuteDialog("SavedQueries", "DialogWindow", "Gestion des requêtes sauvées");
                        });
                }
                OnPropertyChanged("List");
                return m_GestionCommand;
            }
        }

        protected override bool CanEdit(RankedListItemViewModel<SavedQueriesViewModel, SavedQueryViewModel> item)
        {
            return true;
        }

        /// <summary>
        /// Renames locally only. The duplicate check covers the other items in List of the same
        /// type, and nothing reaches the server until CloseDialogCommand or EndEdit. Example: with
        /// type-1 queries A and B, renaming B to A warns and reopens the dialog, while taking the
        /// name of a type-2 query is accepted.
        /// </summary>
        protected override void Edit(RankedListItemViewModel<SavedQueriesViewModel, SavedQueryViewModel> item)
        {
            SavedQueryViewModel vm = item.Content;
            QuerySaveViewModel querySave = new QuerySaveViewModel { QueryName = vm.QueryName };
            while (true)
            {
                if (querySave.ExecuteDialog("QuerySave", "DialogWindow", "Editer le libelle d'une requête") != true)
                {
                    return;
                }
                if (null == List.Where(it => it.Content.IdType == vm.IdType && it.Content.QueryName == querySave.QueryName && it.Content.Id != vm.Id).SingleOrDefault()) 
                {
                    break;
                }
                DuplicateQueryNameWarning(querySave.QueryName);
            }
            vm.QueryName = querySave.QueryName;
        }

        #region IEditableObject
        public void BeginEdit()
        {
        }

        /// <summary>
        /// Throws away unsaved local changes by fetching the server list again.
        /// </summary>
        public void CancelEdit()
        {
            Reload();
        }

        public void EndEdit()
        {
            try
            {
                using (ServiceHolder<ISystemeService> serviceHolder = ServiceFactory.CreateService<ISystemeService>())
                {
                    // Sends every item's model, in List order, in a single call.
                    serviceHolder.Proxy.SaveQuerList(List.Select(item => item.Content.Model).ToList());
                }
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }
        #endregion
    }
}
