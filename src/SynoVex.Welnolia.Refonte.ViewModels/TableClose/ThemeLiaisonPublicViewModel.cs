/*
 * Displays the public links of every theme in a panel and lets the user change those of one theme
 * in a dialog. The constructor starts a load through the background process helper. Load fetches
 * the records from the table service, and InitializeList builds one line view model per record.
 * Every line holds its record as Content and the panel's EditCommand, so running the command on a
 * line edits that record. After a confirmed edit, the record goes back to the service and the line
 * refreshes its joined public codes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataContracts.TableClose;

namespace SynoVex.Welnolia.Refonte.ViewModels.TableClose
{
    #region -> ThemeLiaisonPublic

    public class ThemeLiaisonPublicViewModel : AccessPanelViewModel
    {
        private readonly ObservableCollection<ThemeLiaisonPublicLineViewModel> m_List;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;

        #region -> Constructor & Main Actions

        public ThemeLiaisonPublicViewModel()
        {
            Title = "Thèmes liaison Public";
            m_List = new ObservableCollection<ThemeLiaisonPublicLineViewModel>();
            m_BackgroundProcess = new BackgroundProcessViewModel();
            // Loading starts in the constructor, so the list fills as soon as the panel exists.
            Reload();
        }

        private void Reload()
        {
            // The collection from Load is passed to InitializeList. Both are given to
            // m_BackgroundProcess, which is exposed as BackgroundProcess.
            m_BackgroundProcess.Run(Load, InitializeList);
        }

        private ICollection<ThemeLiaisonPublicData> Load()
        {
            // The service holder is disposed when the block ends, after the call has returned.
            using (ServiceHolder<ITableCloseService> serviceHolder = ServiceFactory.CreateService<ITableCloseService>())
            {
                // The three arguments are fixed values passed unchanged to the service call.
                return serviceHolder.Proxy.GetThemeLiaisonPublicInfos(0, -1, 1);
            }
        }

        private void InitializeList(ICollection<ThemeLiaisonPublicData> list)
        {
            // Clearing first means that a second load replaces the lines instead of adding copies.
            m_List.Clear();
            foreach (ThemeLiaisonPublicData itemData in list)
            {
                // All lines share the one EditCommand, which each line exposes as OpenLinkCommand.
                m_List.Add(new ThemeLiaisonPublicLineViewModel(EditCommand, itemData));
            }
        }

        #endregion

        #region -> ObservableCollections & ObservableVariables

        public ObservableCollection<ThemeLiaisonPublicLineViewModel> List
        {
            get { return m_List; }
        }

        #endregion

        #region -> Commands

        private ICommand m_EditCommand;
        public ICommand EditCommand
        {
            // The command is created lazily and cached. Its first use is inside InitializeList, so
            // every line gets the same instance.
            get { return m_EditCommand ?? (m_EditCommand = new DelegateCommand<ThemeLiaisonPublicLineViewModel>(EditLiaison)); }
        }

        private void EditLiaison(ThemeLiaisonPublicLineViewModel line)
        {
            // The editor is built on line.Content, so its adds and deletes land in this record,
            // which is the object sent to the service below.
            var viewmodel = new ThemeLiaisonPublicEditViewModel(line.Content);
            var execute = EditDialogViewModel.ExecuteDialog("ThemeLiaisonPublicEdit", viewmodel, string.Format("Edition des Publics du Thème {0}", line.CodeTheme));
            // A null or false dialog result means no save. Only true goes on.
            if (execute.GetValueOrDefault())
            {
                using (ServiceHolder<ITableCloseService> serviceHolder = ServiceFactory.CreateService<ITableCloseService>())
                {
                    serviceHolder.Proxy.UpdateThemeLiaisonPublic(line.Content);
                }
                // This is raised after saving so the view re-reads PublicsAffichage from the
                // changed record.
                line.SignalChanged();
            }
        }

        #endregion

        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }
        
        #region -> ThemeLiaisonPublicLineViewModel

        public class ThemeLiaisonPublicLineViewModel : ViewModelBase, IDataErrorInfo
        {
            public ThemeLiaisonPublicData m_Model;

            private readonly ICommand m_OpenLinkCommand;

            public ThemeLiaisonPublicLineViewModel(ICommand openLinkCommand, ThemeLiaisonPublicData model)
            {
                m_Model = model;
                m_OpenLinkCommand = openLinkCommand;
            }

            public ICommand OpenLinkCommand
            {
                get { return m_OpenLinkCommand; }
            }

            public ThemeLiaisonPublicData Content
            {
                get { return m_Model; }
            }

            public String CodeTheme
            {
                get { return Content.CodeTheme; }
            }

            public String LibelleTheme
            {
                get { return Content.LibelleTheme; }
            }

            public String PublicsAffichage
            {
                // Joins the CodePublic of each link with " ; ". Codes P1 and P2 give "P1 ; P2",
                // and a theme with no links gives an empty string.
                get { return String.Join(" ; ", Content.Liaisons.Select((ThemeLiaisonPublicData.LiaisonData l) => (l.CodePublic))); }
            }

            public void SignalChanged()
            {
                OnPropertyChanged("PublicsAffichage");
            }
            public string Error
            {
                // Lines never report validation errors: Error and the indexer both return null.
                get { return null; }
            }

            public string this[string columnName]
            {
                get { return null; }
            }
        }
        #endregion

    }

    #endregion
}
