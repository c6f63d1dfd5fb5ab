/*
 * Wraps one control/action type as an editable line with two checkbox lists of profiles: read
 * profiles (ProfilsLecture) and action profiles (ProfilsAction). Both lists are built from the
 * global profile list and start checked from the model's id lists. A change to any checkbox raises
 * a change notification for the matching comma-joined label property. IEditableObject snapshots
 * the Content's two id lists in BeginEdit, restores them and the checkboxes in CancelEdit, and
 * writes the checked ids back in EndEdit. IDataErrorInfo reports an object-level error when no
 * profile is checked in either list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class CATypeLineViewModel : CommonLineViewModel<TypeControleActionData>, IEditableObject, IDataErrorInfo
    {
        /// <summary>
        /// One ProfilViewModel per listed profile, in the order of the global profile list.
        /// </summary>
        private readonly ObservableCollection<ProfilViewModel> m_ProfilsLecture;
        private readonly ObservableCollection<ProfilViewModel> m_ProfilsAction;

        public CATypeLineViewModel(int index, ICommand openLinkCommand, TypeControleActionData model)
            : base(index, openLinkCommand, model, null)
        {
            // The "SYNOVEX" profile is listed only for users in the "AccesSysteme" role, so other
            // users can neither see nor grant it.
            bool isAdmin = CustomPrincipal.ClientIsInRole("AccesSysteme");
            m_ProfilsLecture = new ObservableCollection<ProfilViewModel>();
            foreach (var idlibelle in InstanceData.Instance.Systeme.Profil.List)
            {
                if (idlibelle.Id != "SYNOVEX" || isAdmin)
                {
                    // A null ProfilsLecture on the model leaves every read checkbox unchecked.
                    var profilVm = new ProfilViewModel(idlibelle.Id)
                    {
                        IsChecked = model.ProfilsLecture != null && model.ProfilsLecture.Contains(idlibelle.Id)
                    };
                    // Lets the read label property be refreshed when a box is ticked or unticked.
                    profilVm.PropertyChanged += ProfilLecture_PropertyChanged;
                    m_ProfilsLecture.Add(profilVm);
                }
            }
            m_ProfilsAction = new ObservableCollection<ProfilViewModel>();
            foreach (var idlibelle in InstanceData.Instance.Systeme.Profil.List)
            {
                if (idlibelle.Id != "SYNOVEX" || isAdmin)
                {
                    var profilVm = new ProfilViewModel(idlibelle.Id)
                    {
                        IsChecked = model.ProfilsAction != null && model.ProfilsAction.Contains(idlibelle.Id)
                    };
                    profilVm.PropertyChanged += ProfilAction_PropertyChanged;
                    m_ProfilsAction.Add(profilVm);
                }
            }
            // Sets IsChecked again from Content. ProfilViewModel raises an event only for values
            // that actually change.
            SyncProfilList();
        }

        private void ProfilLecture_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsChecked changes affect the label. The event is forwarded under the derived
            // property's name so bindings re-read IdProfilsLectureLibelle.
            if (e.PropertyName == "IsChecked")
            {
                OnPropertyChanged("IdProfilsLectureLibelle");
            }
        }

        private void ProfilAction_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked")
            {
                OnPropertyChanged("IdProfilsActionLibelle");
            }
        }

        /// <summary>
        /// Used by CancelEdit after restoring the arrays, so the checkboxes reflect them again. An
        /// id missing from the list, or a null list, unchecks the box.
        /// </summary>
        private void SyncProfilList()
        {
            foreach (var vm in ProfilsLecture)
            {
                vm.IsChecked = Content.ProfilsLecture != null && Content.ProfilsLecture.Contains(vm.IdProfil);
            }
            foreach (var vm in ProfilsAction)
            {
                vm.IsChecked = Content.ProfilsAction != null && Content.ProfilsAction.Contains(vm.IdProfil);
            }
        }

        public IList<ProfilViewModel> ProfilsLecture
        {
            get
            {
                return m_ProfilsLecture;
            }
        }

        public IList<ProfilViewModel> ProfilsAction
        {
            get
            {
                return m_ProfilsAction;
            }
        }

        /// <summary>
        /// Joins the ids of checked profiles in list order, with ", " only between items. For
        /// example, A checked, B unchecked and C checked gives "A, C". No checked profile gives an
        /// empty string.
        /// </summary>
        private static string GetIdProfilsLibelle(IEnumerable<ProfilViewModel> profils)
        {
            var list = new StringBuilder();
            foreach (var vm in profils)
            {
                if (vm.IsChecked)
                {
                    if (list.Length > 0)
                    {
                        list.Append(", ");
                    }
                    list.Append(vm.IdProfil);
                }
            }
            return list.ToString();
        }

        public string IdProfilsLectureLibelle
        {
            get
            {
                return GetIdProfilsLibelle(ProfilsLecture);
            }
        }

        public string IdProfilsActionLibelle
        {
            get
            {
                return GetIdProfilsLibelle(ProfilsAction);
            }
        }


        /// <summary>
        /// Returns the checked ids in list order. When nothing is checked it returns an empty list,
        /// not null.
        /// </summary>
        private static IList<string> GetProfils(IEnumerable<ProfilViewModel> profils)
        {
            var list = new List<string>();
            foreach (var vm in profils)
            {
                if (vm.IsChecked)
                {
                    list.Add(vm.IdProfil);
                }
            }
            return list;
        }

        /// <summary>
        /// Stops at the first checked profile it finds.
        /// </summary>
        private static bool HasChecked(IEnumerable<ProfilViewModel> profils)
        {
            foreach (var vm in profils)
            {
                if (vm.IsChecked)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Snapshots taken by BeginEdit. A null here records that the Content list was null, so
        /// CancelEdit can restore null.
        /// </summary>
        private List<string> m_BackupProfilLecture;
        private List<string> m_BackupProfilAction;

        public void BeginEdit()
        {
            // The ids are copied into a new list, so the snapshot does not depend on the Content's
            // list.
            m_BackupProfilLecture = Content.ProfilsLecture == null ? null : new List<string>(Content.ProfilsLecture);
            m_BackupProfilAction = Content.ProfilsAction == null ? null : new List<string>(Content.ProfilsAction);
        }

        public void CancelEdit()
        {
            // Restores the snapshot, then resyncs the checkboxes, which raises label notifications
            // for each box that changes.
            Content.ProfilsLecture = m_BackupProfilLecture == null ? null : m_BackupProfilLecture.ToArray();
            Content.ProfilsAction = m_BackupProfilAction == null ? null : m_BackupProfilAction.ToArray();
            SyncProfilList();
        }

        public void EndEdit()
        {
            // Replaces both Content lists with the currently checked ids. Only ids present in the
            // checkbox lists can be written here.
            Content.ProfilsLecture = GetProfils(ProfilsLecture);
            Content.ProfilsAction = GetProfils(ProfilsAction);
        }

        public string Error
        {
            get
            {
                // The two lists are checked together, so a single read profile with no action
                // profile is valid.
                if (!HasChecked(ProfilsLecture) && !HasChecked(ProfilsAction))
                {
                    return "Au moins un profil doit être défini";
                }
                else
                {
                    return null;
                }
            }
        }

        public string this[string columnName]
        {
            get
            {
                // No per-property validation: every column name yields null, and only Error
                // reports a problem.
                return null;
            }
        }
    }
}
