/*
 * Shows the genre links of every theme as a list and opens a dialog to edit those of a single
 * theme. Construction starts a load through the background process helper. Load asks the table
 * service for the records, and InitializeList wraps each one in a line view model. Each line keeps
 * its record as Content and shares the panel's EditCommand, so running the command on a line edits
 * that record. A confirmed edit sends the record to the service, and the line then re-raises its
 * joined genre text.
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
    #region -> ThemeLiaisonGenre

    public class ThemeLiaisonGenreViewModel : AccessPanelViewModel
    {
        private readonly ObservableCollection<ThemeLiaisonGenreLineViewModel> m_List;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;

        #region -> Constructor & Main Actions

        public ThemeLiaisonGenreViewModel()
        {
            Title = "Thèmes liaison Genre";
            m_List = new ObservableCollection<ThemeLiaisonGenreLineViewModel>();
            m_BackgroundProcess = new BackgroundProcessViewModel();
            // The load starts from the constructor, so the list fills without any call from the
            // view.
            Reload();
        }

        private void Reload()
        {
            // Load produces the collection and InitializeList consumes it. Both run through
            // m_BackgroundProcess, which is exposed as BackgroundProcess.
            m_BackgroundProcess.Run(Load, InitializeList);
        }

        private ICollection<ThemeLiaisonGenreData> Load()
        {
            // The service holder is disposed as the block exits, once the collection has been
            // returned.
            using (ServiceHolder<ITableCloseService> serviceHolder = ServiceFactory.CreateService<ITableCloseService>())
            {
                // The three arguments are fixed values passed unchanged to the service.
                return serviceHolder.Proxy.GetThemeLiaisonGenreInfos(0, -1, 1);
            }
        }

        private void InitializeList(ICollection<ThemeLiaisonGenreData> list)
        {
            // Clearing first means that a repeated load replaces the lines instead of duplicating
            // them.
            m_List.Clear();
            foreach (ThemeLiaisonGenreData itemData in list)
            {
                // Each line receives the same EditCommand and exposes it as OpenLinkCommand.
                m_List.Add(new ThemeLiaisonGenreLineViewModel(EditCommand, itemData));
            }
        }

        #endregion

        #region -> ObservableCollections & ObservableVariables

        public ObservableCollection<ThemeLiaisonGenreLineViewModel> List
        {
            get { return m_List; }
        }

        #endregion

        #region -> Commands

        private ICommand m_EditCommand;
        public ICommand EditCommand
        {
            // The command is built on first access and cached. That access happens inside
            // InitializeList, so all lines share this instance.
            get { return m_EditCommand ?? (m_EditCommand = new DelegateCommand<ThemeLiaisonGenreLineViewModel>(EditLiaison)); }
        }

        private void EditLiaison(ThemeLiaisonGenreLineViewModel line)
        {
            // The editor wraps line.Content itself. Its list changes go straight into this record,
            // which is the object saved below.
            var viewmodel = new ThemeLiaisonGenreEditViewModel(line.Content);
            var execute = EditDialogViewModel.ExecuteDialog("ThemeLiaisonGenreEdit", viewmodel, string.Format("Edition des Genres du Thème {0}", line.CodeTheme));
            // A null or false dialog result skips the save. Only true continues.
            if (execute.GetValueOrDefault())
            {
                using (ServiceHolder<ITableCloseService> serviceHolder = ServiceFactory.CreateService<ITableCloseService>())
                {
                    serviceHolder.Proxy.UpdateThemeLiaisonGenre(line.Content);
                }
                // This is raised after the service call so the view re-reads GenresAffichage from
                // the changed record.
                line.SignalChanged();
            }
        }

        #endregion

        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }
        
        #region -> ThemeLiaisonGenreLineViewModel

        public class ThemeLiaisonGenreLineViewModel : ViewModelBase, IDataErrorInfo
        {
            public ThemeLiaisonGenreData m_Model;

            private readonly ICommand m_OpenLinkCommand;

            public ThemeLiaisonGenreLineViewModel(ICommand openLinkCommand, ThemeLiaisonGenreData model)
            {
                m_Model = model;
                m_OpenLinkCommand = openLinkCommand;
            }

            public ICommand OpenLinkCommand
            {
                get { return m_OpenLinkCommand; }
            }

            public ThemeLiaisonGenreData Content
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

            public String GenresAffichage
            {
                // Joins the CodeGenre of each link with " ; ". Codes G1 and G2 give "G1 ; G2", and
                // no links give an empty string.
                get { return String.Join(" ; ", Content.Liaisons.Select((ThemeLiaisonGenreData.LiaisonData l) => (l.CodeGenre))); }
            }

            public void SignalChanged()
            {
                OnPropertyChanged("GenresAffichage");
            }
            public string Error
            {
                // Lines report no validation errors: Error and the indexer both return null.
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
