/*
 * Shows every genre with the public codes linked to it and lets the user edit those links. The
 * constructor starts a background load through m_BackgroundProcess. Load fetches the data from
 * ITableCloseService, and InitializeList turns each GenreLiaisonPublicData into a line that holds
 * the shared EditCommand. EditLiaison opens GenreLiaisonPublicEditViewModel on the line's own data
 * object. After a true dialog result it sends that object to UpdateGenreLiaisonPublic and has the
 * line refresh its joined public codes.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.TableClose
{
    using System;
    using System.Linq;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Input;

    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;

    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.TableClose;
    using System.Collections.Generic;

    public class GenreLiaisonPublicViewModel : AccessPanelViewModel
    {
        #region Private

        private readonly ObservableCollection<GenreLiaisonPublicLineViewModel> m_List;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;

        private ICommand m_EditCommand;

        #endregion

        #region Constructor

        public GenreLiaisonPublicViewModel()
            : base()
        {
            Title = "Genres liaison Public";
            
            m_List = new ObservableCollection<GenreLiaisonPublicLineViewModel>();

            m_BackgroundProcess = new BackgroundProcessViewModel();
            
            Reload();
        }

        private void Reload()
        {
            // Load is passed as the producer and InitializeList as the consumer of its result;
            // both use ICollection<GenreLiaisonPublicData>.
            m_BackgroundProcess.Run(Load, InitializeList);
        }

        private ICollection<GenreLiaisonPublicData> Load()
        {
            // recupère tous les genres avec leurs éventuels liaisons
            using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.ITableCloseService>())
            {
                // The using block disposes the service holder once the call returns or throws; the
                // three arguments are passed as they stand.
                return serviceHolder.Proxy.GetGenreLiaisonPublicInfos(0, -1, 1);
            }
        }

        private void InitializeList(ICollection<GenreLiaisonPublicData> list)
        {
            // Cleared first so a second load replaces the lines instead of appending to them.
            m_List.Clear();
            foreach (var item in list)
            {
                // Every line gets the same EditCommand, which it exposes as OpenLinkCommand, so
                // invoking it hands that line to EditLiaison.
                m_List.Add(new GenreLiaisonPublicLineViewModel(EditCommand, item));

            }
        }
        #endregion

        #region Public

        public ObservableCollection<GenreLiaisonPublicLineViewModel> List
        {
            get { return m_List; }
        }

        #endregion

        #region Commands

        public ICommand EditCommand
        {
            get
            {
                // Created on first read and reused afterwards; InitializeList reads it, so it
                // exists once any line is built.
                if (m_EditCommand == null)
                {
                    m_EditCommand = new DelegateCommand<GenreLiaisonPublicLineViewModel>(EditLiaison);
                }
                return m_EditCommand;
            }
        }

        private void EditLiaison(GenreLiaisonPublicLineViewModel line)
        {
            // The editor receives line.Content itself, so its adds and deletes change the line's
            // data directly.
            var editVM = new GenreLiaisonPublicEditViewModel(line.Content);
            var retour = EditDialogViewModel.ExecuteDialog("GenreLiaisonPublicEdit", editVM, String.Format("Edition des Publics du Genre {0}", line.CodeGenre), null, null, true);

            // GetValueOrDefault treats a null result like false, in which case no update is sent.
            if (retour.GetValueOrDefault())
            {
                using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.ITableCloseService>())
                {
                    serviceHolder.Proxy.UpdateGenreLiaisonPublic(line.Content);
                }
                // Reached only after the update call returns; PublicsAffichage is computed from
                // Liaisons and is reread only on this notification.
                line.SignalChanged();
            }

        }

        #endregion

        #region ILoadable

        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }

        #endregion

        public class GenreLiaisonPublicLineViewModel : ViewModelBase, IDataErrorInfo
        {
            #region Private

            /// <summary>
            /// Content returns this same instance, which is what the edit dialog and the update
            /// call receive.
            /// </summary>
            public GenreLiaisonPublicData m_Model;

            private readonly ICommand m_OpenLinkCommand;

            #endregion
            #region Constructor

            public GenreLiaisonPublicLineViewModel(ICommand openLinkCommand, GenreLiaisonPublicData model)
            {
                m_Model = model;
                m_OpenLinkCommand = openLinkCommand;
            }

            #endregion

            public ICommand OpenLinkCommand
            {
                get { return m_OpenLinkCommand; }
            }

            public GenreLiaisonPublicData Content
            {
                get { return m_Model; }
            }


            public string CodeGenre
            {
                get { return Content.CodeGenre; }
            }

            public string LibelleGenre
            {
                get { return Content.LibelleGenre; }
            }

            public string PublicsAffichage
            {
                get
                {
                    // Joins the codes in Liaisons order: codes A and B give "A ; B", and no links
                    // give an empty string.
                    return string.Join(" ; ", Content.Liaisons.Select(l => l.CodePublic));
                }
            }


            // force la relecture du champ PublicsAffichage
            public void SignalChanged()
            {
                OnPropertyChanged("PublicsAffichage");
            }



            #region IDataErrorInfo

            /// <summary>
            /// Lines are display-only and report no validation error.
            /// </summary>
            public string Error
            {
                get { return null; }
            }

            public string this[string columnName]
            {
                get { return null; }
            }

            #endregion
        }

    }
}
