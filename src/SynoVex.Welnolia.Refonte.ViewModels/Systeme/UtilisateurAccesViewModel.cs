/*
 * Lists user accounts of type PersonnePhysique and lets them be created or edited through an edit
 * dialog. The constructor calls Reload, which hands Load (a service fetch) and InitializeList (a
 * rebuild of m_List) to the BackgroundProcess's Run. The type arguments line up, so Load's
 * collection is what InitializeList takes. CreateUser builds a blank line that requires a password
 * and opens the "UtilisateurLine" dialog. If the dialog returns true, it sends CreateUser to the
 * service and reloads the whole list. EditUser sends UpdateUser for the existing line and does not
 * reload. Every line is given IsDuplicateUserName, which checks a name against the other lines in
 * List.
 */
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using System.Collections.ObjectModel;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class UtilisateurAccesViewModel : AccessPanelViewModel
    {
        /// <summary>
        /// The same instance is cleared and refilled on each reload, because the field is readonly;
        /// anything bound to List keeps seeing the current rows.
        /// </summary>
        readonly ObservableCollection<UtilisateurLineViewModel> m_List;
        readonly BackgroundProcessViewModel m_BackgroundProcess;
        ICommand m_CreateUserCommand;
        ICommand m_EditUserCommand;

        public UtilisateurAccesViewModel()
        {
            Title = "Utilisateurs";
            m_List = new ObservableCollection<UtilisateurLineViewModel>();
            m_BackgroundProcess = new BackgroundProcessViewModel();
            Reload();
        }

        void Reload()
        {
            m_BackgroundProcess.Run<ICollection<UtilisateurInfo>>(Load, InitializeList);
        }

        ICollection<UtilisateurInfo> Load()
        {
            using (var service = ServiceFactory.CreateService<IUtilisateurService>())
            {
                return service.Proxy.GetUtilisateurInfos(0, -1, TypeUtilisateur.PersonnePhysique);
            }
        }

        /// <summary>
        /// Lines are compared by reference to skip the line being validated, so a line never
        /// clashes with its own name. The name test uses string ==, which is ordinal and
        /// case-sensitive. A new line from CreateUser is not in List, so it is checked against
        /// every loaded line.
        /// </summary>
        bool IsDuplicateUserName(UtilisateurLineViewModel userLine, string userName)
        {
            foreach (var u in List)
            {
                if (!ReferenceEquals(userLine, u))
                {
                    if (u.UserName == userName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each line gets its position in the collection as index, counting from 0, and
        /// EditUserCommand as its open-link command.
        /// </summary>
        void InitializeList(ICollection<UtilisateurInfo> list)
        {
            m_List.Clear();
            var i = 0;
            foreach (var ui in list)
            {
                m_List.Add(new UtilisateurLineViewModel(i++, EditUserCommand, ui, false, IsDuplicateUserName));
            }
        }

        void CreateUser()
        {
            // Index -1 and a null command mark a line that is not part of List. The true flag
            // makes the password mandatory. The model starts as an empty UtilisateurInfo(0, null).
            var userLine = new UtilisateurLineViewModel(-1, null, new UtilisateurInfo(0, null), true, IsDuplicateUserName);
            // GetValueOrDefault turns a null dialog result into false, so only an explicit true
            // leads to a save.
            if (EditDialogViewModel.ExecuteDialog("UtilisateurLine", userLine, "Création d'utilisateur").GetValueOrDefault())
            {
                using (var service = ServiceFactory.CreateService<IUtilisateurService>())
                {
                    service.Proxy.CreateUser(userLine.Content);
                }
                // The list is refetched from the service rather than having the new line inserted,
                // so every row, including the new one, comes from the service and indexes are
                // reassigned from 0.
                Reload();
            }
        }

        void EditUser(UtilisateurLineViewModel user)
        {
            // The line is edited in place and no reload follows, so List keeps this same object
            // holding the edited values.
            if (EditDialogViewModel.ExecuteDialog("UtilisateurLine", user, "Edition de l'utilisateur " + user.FullName).GetValueOrDefault())
            {
                using (var service = ServiceFactory.CreateService<IUtilisateurService>())
                {
                    service.Proxy.UpdateUser(user.Content);
                }
            }
        }

        public ObservableCollection<UtilisateurLineViewModel> List
        {
            get { return m_List; }
        }

        public ICommand CreateUserCommand
        {
            get { return m_CreateUserCommand ?? (m_CreateUserCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(CreateUser)); }
        }

        public ICommand EditUserCommand
        {
            get { return m_EditUserCommand ?? (m_EditUserCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand<UtilisateurLineViewModel>(EditUser)); }
        }

        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }
        /// <summary>
        /// Matches only when the argument is the Type object of this exact class; an instance, or
        /// any other type, returns false.
        /// </summary>
        public override bool IsMatch(object argument)
        {
            return argument is System.Type && ((System.Type)argument) == typeof(UtilisateurAccesViewModel);
        }
    }
}
