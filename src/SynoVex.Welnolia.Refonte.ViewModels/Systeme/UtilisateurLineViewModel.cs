/*
 * Wraps one UtilisateurInfo for a list row and an edit dialog, exposes its fields as notifying
 * properties, and validates them. Profile checkboxes are built once from the shared profile list
 * and held in m_Profils. EndEdit copies them into Content.Profils, and SyncProfilList copies the
 * other way. BeginEdit clears the password and snapshots the editable fields. CancelEdit restores
 * those fields and resyncs the checkboxes. Username uniqueness is decided by the function the
 * owner passes in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.SerializableMailMessage;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class UtilisateurLineViewModel : CommonLineViewModel<UtilisateurInfo>, IEditableObject, IDataErrorInfo
    {
        string m_BackupUserName;
        string m_BackupPrenom;
        string m_BackupNom;
        string m_BackupEmail;
        short? m_BackupIdPole;
        /// <summary>
        /// Own copy of Content.Profils taken by BeginEdit. It is null when the model's array was
        /// null, so CancelEdit can restore null rather than an empty array.
        /// </summary>
        List<string> m_BackupProfils;
        readonly ObservableCollection<ProfilViewModel> m_Profils;
        bool m_IsPasswordSpecified;
        readonly bool m_MustSpecifyPassword;
        /// <summary>
        /// May be null, in which case the UserName rule skips the uniqueness test.
        /// </summary>
        readonly Func<UtilisateurLineViewModel, string, bool> m_IsDuplicateUserName;

        public IList<IdLibelle<Int16>> PoleList { get; private set; }

        #region Constructor
        public UtilisateurLineViewModel(int index, ICommand openLinkCommand, UtilisateurInfo model, bool mustSpecifyPassword, Func<UtilisateurLineViewModel, string, bool> isDuplicateUserName)
            : base(index, openLinkCommand, model, null)
        {
            m_MustSpecifyPassword = mustSpecifyPassword;
            m_IsDuplicateUserName = isDuplicateUserName;
            // A creation line starts with the flag set, and BeginEdit leaves it set, so its
            // password is always validated as required.
            if (mustSpecifyPassword)
            {
                IsPasswordSpecified = true;
            }

            m_Profils = new ObservableCollection<ProfilViewModel>();
            var clientCanEditSystem = Shared.Security.CustomPrincipal.ClientIsInRole("AccesSysteme");

            foreach (var p in InstanceData.Instance.Systeme.Profil.List)
            {
                // The SYNOVEX profile is shown only to clients in the AccesSysteme role; for
                // other clients it cannot be checked, so EndEdit leaves it out of the saved
                // profiles.
                if (p.Id != "SYNOVEX" || clientCanEditSystem)
                {
                    var profilViewModel = new ProfilViewModel(p.Id) { IsChecked = model.Profils != null && model.Profils.Contains(p.Id) };
                    profilViewModel.PropertyChanged += Profil_PropertyChanged;
                    m_Profils.Add(profilViewModel);
                }
            }
            SyncProfilList();
            PoleList = InstanceData.Instance.Systeme.Pole.GetListWithEmptyLibelle("");
        }

        /// <summary>
        /// Any IsChecked change refreshes IdProfilsLibelle, so the summary text follows the
        /// checkboxes before anything is committed.
        /// </summary>
        void Profil_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked")
            {
                OnPropertyChanged("IdProfilsLibelle");
            }
        }

        /// <summary>
        /// Overwrites every checkbox from Content.Profils and discards unsaved checks; a null
        /// Profils unchecks all. Ids in the model that have no checkbox are ignored here.
        /// </summary>
        void SyncProfilList()
        {
            foreach (var p in m_Profils)
            {
                p.IsChecked = Content.Profils != null && Content.Profils.Contains(p.IdProfil);
            }
        }
        #endregion Constructor

        #region Properties
        public string UserName
        {
            // The user name is stored in the model's Libelle field.
            get { return Content.Libelle; }
            set
            {
                if (value != Content.Libelle)
                {
                    Content.Libelle = value;
                    OnPropertyChanged("UserName");
                }
            }
        }

        public string Prenom
        {
            get { return Content.Prenom; }
            set
            {
                if (value != Content.Prenom)
                {
                    Content.Prenom = value;
                    OnPropertyChanged("Prenom");
                    // FullName is built from Prenom and Nom, so it must be re-announced whenever
                    // either changes.
                    OnPropertyChanged("FullName");
                }
            }
        }

        public string Nom
        {
            get { return Content.Nom; }
            set
            {
                if (value != Content.Nom)
                {
                    Content.Nom = value;
                    OnPropertyChanged("Nom");
                    OnPropertyChanged("FullName");
                }
            }
        }

        public string Email
        {
            get { return Content.Email; }
            set
            {
                if (value != Content.Email)
                {
                    Content.Email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        public bool MustSpecifyPassword
        {
            get { return m_MustSpecifyPassword; }
        }

        public bool IsPasswordSpecified
        {
            get { return m_IsPasswordSpecified; }
            set
            {
                if (value != m_IsPasswordSpecified)
                {
                    m_IsPasswordSpecified = value;
                    OnPropertyChanged("IsPasswordSpecified");
                }
            }
        }

        public string Password
        {
            get { return Content.Password; }
            set
            {
                if (value != Content.Password)
                {
                    Content.Password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        public short? IdPole
        {
            get { return Content.IdPole; }
            set
            {
                if (value != Content.IdPole)
                {
                    // -1 is stored as null. The inequality test above compares the incoming -1,
                    // not null, so setting -1 while IdPole is already null still passes it, stores
                    // null and raises both notifications.
                    if (value == -1)
                    {
                        Content.IdPole = null;
                    }
                    else
                    {
                        Content.IdPole = value;
                    }
                    OnPropertyChanged("IdPole");
                    // PoleLibelle is derived from IdPole and would otherwise show a stale label.
                    OnPropertyChanged("PoleLibelle");
                }
            }
        }

        public string PoleLibelle
        {
            // A null IdPole is looked up as pole 0.
            get { return InstanceData.Instance.Systeme.Pole.GetLibelle(IdPole.GetValueOrDefault()); }
        }

        /// <summary>
        /// Joins the ids of the checked boxes in m_Profils order with ", ". For example, checking A
        /// and C out of A, B, C gives "A, C", and no check gives "". It reads the checkboxes, so it
        /// includes choices not yet committed by EndEdit.
        /// </summary>
        public string IdProfilsLibelle
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var p in m_Profils)
                {
                    if (p.IsChecked)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(p.IdProfil);
                    }
                }
                return sb.ToString();
            }
        }

        public string FullName
        {
            get
            {
                // Falls back to whichever part is non-empty. For example, Prenom "X" with Nom "Y"
                // gives "X Y", and "X" with an empty Nom gives "X". When both are empty, Nom is
                // returned as is, which may be null.
                if (string.IsNullOrEmpty(Prenom))
                {
                    return Nom;
                }
                else if (string.IsNullOrEmpty(Nom))
                {
                    return Prenom;
                }
                else
                {
                    return Prenom + " " + Nom;
                }
            }
        }

        public ObservableCollection<ProfilViewModel> Profils
        {
            get { return m_Profils; }
        }
        #endregion Properties

        #region IEditableObject members
        /// <summary>
        /// The password is cleared before the snapshot, so the dialog starts blank. For an existing
        /// user the flag is reset, so an empty password passes validation unless the flag is set
        /// again. Neither the password nor the flag is restored by CancelEdit.
        /// </summary>
        public void BeginEdit()
        {
            Password = string.Empty;
            if (!MustSpecifyPassword)
            {
                IsPasswordSpecified = false;
            }
            m_BackupUserName = UserName;
            m_BackupPrenom = Prenom;
            m_BackupNom = Nom;
            m_BackupEmail = Email;
            m_BackupIdPole = IdPole;
            // Copied into a new list, so the snapshot does not share the model's array.
            m_BackupProfils = Content.Profils == null ? null : new List<string>(Content.Profils);
        }

        public void CancelEdit()
        {
            UserName = m_BackupUserName;
            Prenom = m_BackupPrenom;
            Nom = m_BackupNom;
            Email = m_BackupEmail;
            // Restoring goes through the setters, so each change raises its notifications. A
            // backed-up null pole stays null.
            IdPole = m_BackupIdPole;
            // The profiles are written back to the model first, and then SyncProfilList resets the
            // checkboxes to match, dropping checks made during the edit.
            Content.Profils = m_BackupProfils == null ? null : m_BackupProfils.ToArray();
            SyncProfilList();
        }

        /// <summary>
        /// The other fields were already written to Content by their setters, so only the profiles
        /// need committing here. With nothing checked, the model gets an empty array, not null.
        /// </summary>
        public void EndEdit()
        {
            var profils = new List<string>();

            foreach (var p in m_Profils)
            {
                if (p.IsChecked)
                {
                    profils.Add(p.IdProfil);
                }
            }
            Content.Profils = profils.ToArray();
        }
        #endregion IEditableObject members

        #region IDataErrorInfo members
        /// <summary>
        /// Covers the six columns the indexer validates.
        /// </summary>
        public string Error { get { return this.ConcatenatedColumnErrors("UserName", "Nom", "Prenom", "Email", "Password", "Profils"); } }

        /// <summary>
        /// Returns null for a valid or unknown column, and otherwise the first rule that fails. For
        /// example, a blank UserName reports the missing-code message and never reaches the
        /// duplicate check.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "UserName")
                {
                    if (StringUtils.IsNullOrWhiteSpace(UserName))
                    {
                        return "Le code utilisateur doit être spécifié";
                    }
                    if (m_IsDuplicateUserName != null && m_IsDuplicateUserName(this, UserName))
                    {
                        return "Le nom de l'utilisateur existe déjà";
                    }
                }
                else if (columnName == "Nom")
                {
                    if (StringUtils.IsNullOrWhiteSpace(Nom))
                    {
                        return "Le nom de l'utilisateur utilisateur doit être spécifié";
                    }
                }
                else if (columnName == "Prenom")
                {
                    if (StringUtils.IsNullOrWhiteSpace(Prenom))
                    {
                        return "Le prénom de l'utilisateur utilisateur doit être spécifié";
                    }
                }
                else if (columnName == "Email")
                {
                    if (StringUtils.IsNullOrWhiteSpace(Email))
                    {
                        return "L'adresse e-mail de l'utilisateur utilisateur doit être spécifié";
                    }
                    if (!SerializableMailAddress.IsValidEmail(Email))
                    {
                        return "L'adresse e-mail est incorrecte";
                    }
                }
                else if (columnName == "Password")
                {
                    // The password is only required while IsPasswordSpecified is true. Creation
                    // lines always have that flag; edit lines have it only after it is set to
                    // true.
                    if (IsPasswordSpecified && StringUtils.IsNullOrWhiteSpace(Password))
                    {
                        return "Le mot de passe doit être spécifiée";
                    }
                }
                else if (columnName == "Profils")
                {
                    // Validated against the checkboxes, not Content.Profils, so uncommitted
                    // choices count. A client outside AccesSysteme editing a user whose only
                    // profile is SYNOVEX sees no checked box, so this rule fails.
                    bool existChecked = false;
                    foreach (var p in this.Profils)
                    {
                        if (p.IsChecked)
                        {
                            existChecked = true;
                            break;
                        }
                    }
                    if (!existChecked)
                    {
                        return "Au moins 1 profil doit ête sélectionné";
                    }
                }
                return null;
            }
        }
        #endregion IDataErrorInfo members
    }
}
