/*
 * Edits one person-name form in two exclusive modes: a compound name (patronyme, prénom or
 * initial, rejected term, numbering) or a direct name (a single string plus numbering). Each field
 * setter writes straight into the MatiereFormePersonneData model and raises change events for
 * itself and for FormeNormee, which rebuilds the display string from the active mode. The paired
 * IsNomCompose/IsNomDirect properties switch modes through SetNomComposeState, which moves values
 * from one set of fields to the other. IDataErrorInfo checks depend on the mode. IEditableObject
 * snapshots the model fields in BeginEdit and restores them in CancelEdit, then works out the mode
 * again; the qualifier child view model keeps its own snapshot.
 */
#region Using Directives

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
using System.Collections;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Threading;


#endregion Using Directives

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class FormePersonneViewModel : FormesListViewModel.FormeViewModel, IDataErrorInfo, IEditableObject
    {
        #region Champs ------------------------------------------------------------------

        /// <summary>
        /// Mode flag: true means the compound fields are in use. Only SetNomComposeState and
        /// InitialiseIsNomCompose assign it.
        /// </summary>
        private bool m_IsNomCompose;

        #endregion Champs ---------------------------------------------------------------       

        #region Backup Edit -------------------------------------------------------------

        /// <summary>
        /// Snapshot taken by BeginEdit and written back by CancelEdit. Qualifiers are backed up by
        /// their own view model.
        /// </summary>
        private byte m_BackupIdTypeNom;
        private byte m_BackupIdFormeNom;
        private string m_BackupPatronyme;
        private string m_BackupPrenom;
        private string m_BackupTermeRejetee;
        private string m_BackupInitialPrenom;
        private string m_BackupNomDirect;
        private string m_BackupNumerotationNomCompose;
        private string m_BackupNumerotationNomDirect;
        private short m_BackupIdLangueFormeNom;

        #endregion Backup Edit ----------------------------------------------------------

        #region Constructeur ------------------------------------------------------------

        public FormePersonneViewModel(FormeBaseData model, FormesListViewModel parentViewModel = null)
            : base(model, parentViewModel)
        {
            // Qualifiers use the physical-person category over the model's own qualifier
            // collection. The subscription lets qualifier edits reach FormeNormee. The mode is
            // worked out last, from the loaded NomDirect.
            m_Qualificatifs = new QualificatifsViewModel(Constants.Auteur.Categorie.IdPersonnePhysique, ExtModel.Qualificatifs);
            m_Qualificatifs.PropertyChanged += Qualificatifs_PropertyChanged;
            InitialiseIsNomCompose();

        }

        #endregion Constructeur ---------------------------------------------------------

        #region Modèle de données -------------------------------------------------------

        public MatiereFormePersonneData ExtModel
        {
            get
            {
                return (MatiereFormePersonneData)Model;
            }
        }

        #endregion Modele de donness

        #region Modèle de vue -----------------------------------------------------------

        /// <summary>
        /// Every qualifier change is relayed as "Qualificatifs". Only a change to QualificatifsList
        /// also refreshes FormeNormee, because that string embeds the qualifier texts.
        /// </summary>
        private void Qualificatifs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Qualificatifs");
            if(e.PropertyName == "QualificatifsList")
            {
                this.OnPropertyChanged("FormeNormee");
            }
        }

        /// <summary>
        /// With a non-blank NomDirect, the flag is forced false directly, because the IsNomCompose
        /// setter ignores false and would never leave compound mode. With a blank NomDirect,
        /// setting IsNomCompose to true goes through SetNomComposeState. That call is a no-op if
        /// the flag is already true.
        /// </summary>
        private void InitialiseIsNomCompose()
        {
            if (NomDirect.IsNonWhiteSpace())
            {
                m_IsNomCompose = false;
            }
            IsNomCompose = !NomDirect.IsNonWhiteSpace();
        }

        #region IdTypeNom
        /// <summary>
        /// Write-through property. The equality guard means assigning the current value raises no
        /// notification. The field setters below follow the same pattern.
        /// </summary>
        public byte IdTypeNom
        {
            get
            {
                return ExtModel.IdTypeNom;
            }
            set
            {
                if (ExtModel.IdTypeNom != value)
                {
                    ExtModel.IdTypeNom = value;
                    OnPropertyChanged("IdTypeNom");
                }
            }
        }
        #endregion IdTypeNom

        #region IdFormeNom

        public byte IdFormeNom
        {
            get
            {
                return ExtModel.IdFormeNom;
            }
            set
            {
                if (ExtModel.IdFormeNom != value)
                {
                    ExtModel.IdFormeNom = value;
                    // IsAutreLangueVisibility is notified too, so bindings on it are asked to
                    // refresh whenever the name form changes.
                    OnPropertyChanged("IdFormeNom");
                    OnPropertyChanged("IsAutreLangueVisibility");
                }
            }
        }
        #endregion IdFormeNom

        #region Patronyme

        public string Patronyme
        {
            get
            {
                return ExtModel.Patronyme;
            }
            set
            {
                if (ExtModel.Patronyme != value)
                {
                    ExtModel.Patronyme = value;
                    OnPropertyChanged("Patronyme");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        /// <summary>
        /// Focus request flag. This class only sets it to true. Once true, another request raises
        /// nothing unless something else clears it.
        /// </summary>
        private bool m_IsPatronymeFocused;

        public bool IsPatronymeFocused
        {
            get { return m_IsPatronymeFocused; }
            set
            {
                if (value != m_IsPatronymeFocused)
                {
                    m_IsPatronymeFocused = value;
                    OnPropertyChanged("IsPatronymeFocused");
                }
            }
        }

        #endregion Patronyme

        #region Prénom

        public string Prenom
        {
            get
            {
                return ExtModel.Prenom;
            }
            set
            {
                if (ExtModel.Prenom != value)
                {
                    ExtModel.Prenom = value;
                    OnPropertyChanged("Prenom");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        #endregion Prénom

        #region TermeRejeté

        public string TermeRejetee
        {
            get
            {
                return ExtModel.TermeRejetee;
            }
            set
            {
                if (ExtModel.TermeRejetee != value)
                {
                    ExtModel.TermeRejetee = value;
                    OnPropertyChanged("TermeRejetee");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        #endregion TermeRejeté

        #region Initiale prénom

        public string InitialPrenom
        {
            get
            {
                return ExtModel.InitialPrenom;
            }
            set
            {
                if (ExtModel.InitialPrenom != value)
                {
                    ExtModel.InitialPrenom = value;
                    OnPropertyChanged("InitialPrenom");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        #endregion Initiale prénom

        #region Nom direct

        public string NomDirect
        {
            get
            {
                return ExtModel.NomDirect;
            }
            set
            {
                if (ExtModel.NomDirect != value)
                {
                    ExtModel.NomDirect = value;
                    OnPropertyChanged("NomDirect");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        private bool m_IsNomDirectFocused;

        public bool IsNomDirectFocused
        {
            get { return m_IsNomDirectFocused; }
            set
            {
                if (value != m_IsNomDirectFocused)
                {
                    m_IsNomDirectFocused = value;
                    OnPropertyChanged("IsNomDirectFocused");
                }
            }
        }

        #endregion Nom direct

        #region N° Nom composé

        public string NumerotationNomCompose
        {
            get
            {
                return ExtModel.NumerotationNomCompose;
            }
            set
            {
                if (ExtModel.NumerotationNomCompose != value)
                {
                    ExtModel.NumerotationNomCompose = value;
                    OnPropertyChanged("NumerotationNomCompose");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        #endregion N° Nom composé

        #region N° Nom direct

        public string NumerotationNomDirect
        {
            get
            {
                return ExtModel.NumerotationNomDirect;
            }
            set
            {
                if (ExtModel.NumerotationNomDirect != value)
                {
                    ExtModel.NumerotationNomDirect = value;
                    OnPropertyChanged("NumerotationNomDirect");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        #endregion N° Nom direct

        #region IdLangueNom

        public short IdLangueFormeNom
        {
            get
            {
                return ExtModel.IdLangueFormeNom;
            }
            set
            {
                if (ExtModel.IdLangueFormeNom != value)
                {
                    ExtModel.IdLangueFormeNom = value;
                    OnPropertyChanged("IdLangueFormeNom");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        #endregion IdLangueNom

        #region Qualificatifs

        private QualificatifsViewModel m_Qualificatifs;
        public QualificatifsViewModel Qualificatifs
        {
            get
            {
                return m_Qualificatifs;
            }
        }

        #endregion Qualificatifs

        #region FocusMainField

        /// <summary>
        /// Focuses the first field of the active mode: Patronyme in compound mode, NomDirect in
        /// direct mode.
        /// </summary>
        public override void FocusMainField()
        {
            if (IsNomCompose)
            {
                IsPatronymeFocused = true;
            }
            else
            {
                IsNomDirectFocused = true;
            }
        }

        #endregion FocusMainField

        #region RadioButton Nom Compose

        /// <summary>
        /// Converts field values when the mode changes; returns at once if the mode is unchanged.
        /// The string fields are expected to be non-null because their Length is read directly. If
        /// the source fields are empty, only the flag flips.
        /// </summary>
        private void SetNomComposeState(bool value)
        {
            if (m_IsNomCompose == value)
            {
                return;
            }
            // The flag is set before the field moves, so the FormeNormee notifications raised by
            // the setters below are already computed in the new mode.
            m_IsNomCompose = value;

            if (value)
            {
                // On passe de nom direct à nom composé
                if (NomDirect.Length > 0)
                {
                    // Example: NomDirect "Dupont" with NumerotationNomDirect "II" becomes
                    // Patronyme "Dupont" and NumerotationNomCompose "II"; the direct fields and
                    // the prénom, initial and term are cleared.
                    Patronyme = NomDirect;
                    InitialPrenom = TermeRejetee = string.Empty;
                    Prenom = string.Empty;
                    // The numbering is copied before NumerotationNomDirect is cleared on the next
                    // line. Swapping the two lines would lose it.
                    NumerotationNomCompose = NumerotationNomDirect;
                    NomDirect = NumerotationNomDirect = string.Empty;
                }
            }
            else
            {
                // On passe de nom composé à nom direct
                if (Patronyme.Length > 0)
                {
                    // Builds the direct name as "Patronyme, Prénom term". Prenom is preferred and
                    // InitialPrenom is used only when Prenom is empty. Example: "Martin", "",
                    // "J.", "fils" gives "Martin, J. fils".
                    var nomDirect = new StringBuilder();
                    nomDirect.Append(Patronyme);
                    if (Prenom.Length != 0)
                    {
                        nomDirect.Append(", ").Append(Prenom);
                    }
                    else if (InitialPrenom.Length != 0)
                    {
                        nomDirect.Append(", ").Append(InitialPrenom);
                    }
                    if (TermeRejetee.Length != 0)
                    {
                        nomDirect.Append(" ").Append(TermeRejetee);
                    }
                    if (nomDirect.Length > 0)
                    {
                        NomDirect = nomDirect.ToString();
                    }
                    // The numbering moves before NumerotationNomCompose is cleared in the chained
                    // assignment below.
                    NumerotationNomDirect = NumerotationNomCompose;
                    Patronyme = Prenom = InitialPrenom = TermeRejetee = NumerotationNomCompose = string.Empty;
                }
            }

            // Raised unconditionally, so bindings resync even when no field value changed, for
            // example when both name fields were empty.
            OnPropertyChanged("Patronyme");
            OnPropertyChanged("NomDirect");
            OnPropertyChanged("FormeNormee");

            // Focus is queued on the application dispatcher instead of called directly, so it runs
            // after the current call chain returns.
            UIVisualizerService.ApplicationDispatcherBeginInvoke(new Action(FocusMainField), DispatcherPriority.Normal);
        }

        /// <summary>
        /// Only assigning true switches the mode, here to direct. Assigning false changes nothing
        /// but still raises both notifications, so the paired properties are re-read together.
        /// </summary>
        public bool IsNomDirect
        {
            get
            {
                return !m_IsNomCompose;
            }
            set
            {
                if (value)
                {
                    SetNomComposeState(!value);
                }
                OnPropertyChanged("IsNomCompose");
                OnPropertyChanged("IsNomDirect");
            }
        }

        /// <summary>
        /// Mirror of IsNomDirect: true switches to compound mode, false only re-notifies.
        /// </summary>
        public bool IsNomCompose
        {
            get
            {
                return m_IsNomCompose;
            }
            set
            {
                if (value)
                {
                    SetNomComposeState(value);
                }
                OnPropertyChanged("IsNomCompose");
                OnPropertyChanged("IsNomDirect");
            }
        }
        #endregion RadioButton Nom Compose

        #region FormeNormée
        /// <summary>
        /// Compound example: Patronyme "Martin", Prenom "Paul", NumerotationNomCompose "II",
        /// TermeRejetee "fils" gives "Martin, Paul II fils". If both Prenom and InitialPrenom are
        /// set, both are appended, each after ", ". Direct example: "Dupont" with numbering "III"
        /// gives "Dupont III".
        /// </summary>
        public override string FormeNormee
        {
            get
            {
                StringBuilder formeNormee = new StringBuilder();
                if (m_IsNomCompose)
                {
                    
                    formeNormee.Append(Patronyme);
                    if (Prenom.Length != 0)
                    {
                        formeNormee.Append(", ").Append(Prenom);
                    }
                    if (InitialPrenom.Length != 0)
                    {
                        formeNormee.Append(", ").Append(InitialPrenom);
                    }
                    if (NumerotationNomCompose.Length != 0)
                    {
                        formeNormee.Append(" ").Append(NumerotationNomCompose);
                    }
                    if (TermeRejetee.Length != 0)
                    {
                        formeNormee.Append(" ").Append(TermeRejetee);
                    }
                }
                else
                {
                    formeNormee.Append(NomDirect);
                    if (NumerotationNomDirect.Length != 0)
                    { 
                        formeNormee.Append(' ').Append(NumerotationNomDirect);
                    }
                }
                // FormeAuLong is used only when neither mode produced any text. EndEdit clears it.
                if (formeNormee.Length == 0 && !string.IsNullOrEmpty(FormeAuLong)) 
                {
                    formeNormee.Append(FormeAuLong);
                }
                // Example: qualifiers "peintre" and "1850" give " (peintre ; 1850)".
                if (Qualificatifs.QualificatifsList.Count != 0)
                {
                    formeNormee.Append(" (");
                    foreach (var qualificatif in Qualificatifs.QualificatifsList)
                    {
                        formeNormee.Append(qualificatif.Texte).Append(" ; ");
                    }
                    // Drops the trailing " ; " (three characters) left after the last qualifier.
                    formeNormee.Remove(formeNormee.Length - 3, 3);
                    formeNormee.Append(')');
                }
                // The base class's subdivision handling is applied last, after the qualifiers.
                AddSubdivision(formeNormee);
                return formeNormee.ToString();
            }
        }
        #endregion FormeNormée

        #region PmbVisibility

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        public bool IsAutreLangueVisibility
        {
            get
            {
                return true;
            }
        }


        #endregion PmbVisibility

        #region CleanupFields

        /// <summary>
        /// Clears the inactive mode's fields on the model directly. No change notifications are
        /// raised, so bindings are not refreshed by this call.
        /// </summary>
        public void CleanupFields()
        {
            if (IsNomCompose)
            {
                ExtModel.NomDirect = ExtModel.NumerotationNomDirect = string.Empty;
            }
            else
            {
                ExtModel.TermeRejetee = ExtModel.NumerotationNomCompose =
                    ExtModel.InitialPrenom = ExtModel.Patronyme = ExtModel.Prenom = string.Empty;
            }
        }

        #endregion CleanupFields

        #region Select

        #region PersonneTableData Shortcuts

        /// <summary>
        /// Shortcuts to the shared person table data for the selection lists.
        /// </summary>
        public IList<IdLibelle<byte>> TypeNomList
        {
            get
            {
                return InstanceData.Instance.Personne.TypeNomList;
            }
        }

        public IList<IdLibelle<byte>> FormeNomList
        {
            get
            {
                return InstanceData.Instance.Personne.FormeNomList;
            }
        }

        #endregion PersonneTableData Shortcuts

        /// <summary>
        /// Requests a new language list on every read, with "-" as the label of the undefined
        /// entry.
        /// </summary>
        public IEnumerable LangueList
        {
            get
            {
				return new ListDataWithUndefined().GetListWithUndefined("SynoVex.Welnolia.Refonte.ClientLayer.InstanceData", "Instance.Global.LangueList", "-");
            }
        }

        #endregion Select


        #endregion Modèle de vue

        #region IDataErrorInfo Members
        /// <summary>
        /// Closing is allowed only when Error is empty, which also covers qualifier errors.
        /// </summary>
        public override bool CanClose()
        {
            return string.IsNullOrEmpty(Error);
        } 

        /// <summary>
        /// In compound mode the rules are chained, so only the first failure is reported. Example:
        /// Patronyme "Dupont" with no prénom and no initial reports that the entry belongs in the
        /// direct name. Qualifier errors are appended to the same text.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder errors = new StringBuilder();

                if (IsNomDirect)
                {
                    // Nom Direct
                    if (!NomDirect.IsNonWhiteSpace())
                    {
                        errors.AppendLine("Le nom direct est un champ obligatoire");
                    }
                }
                else
                {
                    // Nom Composé
                    if (!Patronyme.IsNonWhiteSpace())
                    {
                        errors.AppendLine("Le patronyme est un champ obligatoire");
                    }
                    else if (!Prenom.IsNonWhiteSpace() && !InitialPrenom.IsNonWhiteSpace())
                    {
                        errors.AppendLine("Si uniquement le patronyme est renseigné, la création doit se faire dans le nom direct");
                    }
                    else if (Prenom.IsNonWhiteSpace() && InitialPrenom.IsNonWhiteSpace())
                    {
                        errors.AppendLine("Un nom composé a soit un prénom, soit une initiale de prénom: c'est l'un ou l'autre");
                    }
                }

                Qualificatifs.GetQualificatifErrors(errors);

                return errors.ToString();
            }
        }

        /// <summary>
        /// Per-column checks cover only the required field of the active mode and the qualifiers.
        /// The prénom/initial rules appear only in Error. Any other column gets an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                StringBuilder errors = new StringBuilder();

                if (IsNomDirect)
                {
                    // Nom Direct
                    if (columnName == "NomDirect" && !NomDirect.IsNonWhiteSpace())
                    {
                        errors.AppendLine("Le nom direct est un champ obligatoire");
                    }
                }
                else
                {
                    // Nom Composé
                    if (columnName == "Patronyme" && !Patronyme.IsNonWhiteSpace())
                    {
                        errors.AppendLine("Le patronyme est un champ obligatoire");
                    }
                }

                if (columnName == "Qualificatifs")
                {
                    Qualificatifs.GetQualificatifErrors(errors);
                }

                return errors.ToString();
            }
        }

        #endregion IDataErrorInfo Members

        #region IEditableObject Members

        /// <summary>
        /// Captures the model values, not the mode flag. CancelEdit works out the mode again from
        /// the restored NomDirect.
        /// </summary>
        public void BeginEdit()
        {
            m_BackupIdTypeNom = ExtModel.IdTypeNom;
            m_BackupIdFormeNom = ExtModel.IdFormeNom;
            m_BackupPatronyme = ExtModel.Patronyme;
            m_BackupPrenom = ExtModel.Prenom;
            m_BackupTermeRejetee = ExtModel.TermeRejetee;
            m_BackupInitialPrenom = ExtModel.InitialPrenom;
            m_BackupNomDirect = ExtModel.NomDirect;
            m_BackupNumerotationNomCompose = ExtModel.NumerotationNomCompose;
            m_BackupNumerotationNomDirect = ExtModel.NumerotationNomDirect;
            m_BackupIdLangueFormeNom = ExtModel.IdLangueFormeNom;
            Qualificatifs.BeginEdit();
        }

        /// <summary>
        /// Setters already write through, so committing only clears FormeAuLong; FormeNormee then
        /// no longer falls back to it.
        /// </summary>
        public void EndEdit()
        {
            Model.FormeAuLong = null;
            Qualificatifs.EndEdit();
        }

        /// <summary>
        /// Restores the model directly, then works out the mode again (this must follow the
        /// NomDirect restore it reads), then notifies every bound property once.
        /// </summary>
        public void CancelEdit()
        {
            ExtModel.IdTypeNom = m_BackupIdTypeNom;
            ExtModel.IdFormeNom = m_BackupIdFormeNom;
            ExtModel.Patronyme = m_BackupPatronyme;
            ExtModel.Prenom = m_BackupPrenom;
            ExtModel.TermeRejetee = m_BackupTermeRejetee;
            ExtModel.InitialPrenom = m_BackupInitialPrenom;
            ExtModel.NomDirect = m_BackupNomDirect;
            ExtModel.NumerotationNomCompose = m_BackupNumerotationNomCompose;
            ExtModel.NumerotationNomDirect = m_BackupNumerotationNomDirect;
            ExtModel.IdLangueFormeNom = m_BackupIdLangueFormeNom;
            Qualificatifs.CancelEdit();
            InitialiseIsNomCompose();
            OnPropertyChanged("IdTypeNom");
            OnPropertyChanged("IdFormeNom");
            OnPropertyChanged("IsAutreLangueVisibility");
            OnPropertyChanged("Patronyme");
            OnPropertyChanged("Prenom");
            OnPropertyChanged("TermeRejetee");
            OnPropertyChanged("InitialPrenom");
            OnPropertyChanged("NomDirect");
            OnPropertyChanged("NumerotationNomCompose");
            OnPropertyChanged("NumerotationNomDirect");
            OnPropertyChanged("IdLangueFormeNom");
            OnPropertyChanged("FormeNormee");
        }

        #endregion
    }
}
