/*
 * Lists the Dewey links of every theme in a panel and lets the user edit the links of one theme in
 * a dialog. The constructor starts a load through the background process helper. Load fetches the
 * records from the table service, and InitializeList turns each record into a line view model.
 * Each line keeps its fetched record as Content and carries the panel's EditCommand, so running
 * that command on a line opens the editor on that same record. After a confirmed edit, the record
 * is sent back to the service and the line refreshes its display text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.TableClose;


namespace SynoVex.Welnolia.Refonte.ViewModels.TableClose
{
    #region -> ThemeLiaisonDewey

    public class ThemeLiaisonDeweyViewModel : AccessPanelViewModel
    {
        private readonly ObservableCollection<ThemeLiaisonDeweyLineViewModel> m_List;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;

        #region -> Constructor & Main Actions

        public ThemeLiaisonDeweyViewModel()
        {
            Title = "Thèmes liaison Dewey";
            m_List = new ObservableCollection<ThemeLiaisonDeweyLineViewModel>();
            m_BackgroundProcess = new BackgroundProcessViewModel();
            // Reload runs in the constructor, so fetching starts as soon as the panel is created.
            Reload();
        }

        private void Reload()
        {
            // The collection returned by Load is handed to InitializeList. Both are given to
            // m_BackgroundProcess, which the view reaches through the BackgroundProcess property.
            m_BackgroundProcess.Run(Load, InitializeList);
        }

        private ICollection<ThemeLiaisonDeweyData> Load()
        {
            // The service holder is disposed when the block ends, after the call has returned its
            // collection.
            using (ServiceHolder<ITableCloseService> serviceHolder = ServiceFactory.CreateService<ITableCloseService>())
            {
                // The three arguments are fixed values passed unchanged to the service call.
                return serviceHolder.Proxy.GetThemeLiaisonDeweyInfos(0, -1, 1);
            }
        }

        private void InitializeList(ICollection<ThemeLiaisonDeweyData> list)
        {
            // Clearing first means that a second load replaces the lines instead of appending
            // copies of them.
            m_List.Clear();
            foreach (ThemeLiaisonDeweyData itemData in list)
            {
                // Every line gets the same EditCommand instance, which the line exposes as
                // OpenLinkCommand.
                m_List.Add(new ThemeLiaisonDeweyLineViewModel(EditCommand, itemData));
            }
        }

        #endregion

        #region -> ObservableCollections & ObservableVariables

        public ObservableCollection<ThemeLiaisonDeweyLineViewModel> List
        {
            get { return m_List; }
        }

        #endregion

        #region -> Commands

        private ICommand m_EditCommand;
        public ICommand EditCommand
        {
            // The command is created on first access and then cached. The first access happens in
            // InitializeList, so every line holds this one command.
            get { return m_EditCommand ?? (m_EditCommand = new DelegateCommand<ThemeLiaisonDeweyLineViewModel>(EditLiaison)); }
        }

        private void EditLiaison(ThemeLiaisonDeweyLineViewModel line)
        {
            var viewmodel = new ThemeLiaisonDeweyEditViewModel(line.Content);
            var execute = EditDialogViewModel.ExecuteDialog("ThemeLiaisonDeweyEdit", viewmodel, string.Format("Edition des Deweys du Thème {0}", line.CodeTheme));
            // GetValueOrDefault turns a null result into false, so only an explicit true from the
            // dialog saves anything.
            if (execute.GetValueOrDefault())
            {
                using (ServiceHolder<ITableCloseService> serviceHolder = ServiceFactory.CreateService<ITableCloseService>())
                {
                    // The edit view model was built on line.Content, so this same record object is
                    // what gets sent to the service.
                    serviceHolder.Proxy.UpdateThemeLiaisonDewey(line.Content);
                }
                // This is raised after the save so the view re-reads the joined Dewey text from
                // the record.
                line.SignalChanged();
            }
        }

        #endregion

        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }
        
        #region -> ThemeLiaisonDeweyLineViewModel

        public class ThemeLiaisonDeweyLineViewModel : ViewModelBase, IDataErrorInfo
        {
            public ThemeLiaisonDeweyData m_Model;

            private readonly ICommand m_OpenLinkCommand;

            public ThemeLiaisonDeweyLineViewModel(ICommand openLinkCommand, ThemeLiaisonDeweyData model)
            {
                m_Model = model;
                m_OpenLinkCommand = openLinkCommand;
            }

            public ICommand OpenLinkCommand
            {
                get { return m_OpenLinkCommand; }
            }

            public ThemeLiaisonDeweyData Content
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

            public String DeweysAffichage
            {
                // Joins the CodeDewey of each link with " ; ". Links coded X1 and X2 give "X1 ;
                // X2", and a record with no links gives an empty string.
                get { return String.Join(" ; ", Content.Liaisons.Select((ThemeLiaisonDeweyData.LiaisonData l) => (l.CodeDewey))); }
            }

            public void SignalChanged()
            {
                OnPropertyChanged("DeweysAffichage");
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
