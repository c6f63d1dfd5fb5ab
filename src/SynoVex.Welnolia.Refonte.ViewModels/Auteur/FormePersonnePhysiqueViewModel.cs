/*
 * Edits one name form of a natural person, held in a PersonneFormeData model, in one of two modes:
 * a composed name (surname, first name or its initial, numbering and rejected term) or a direct
 * name with its own numbering. Every editable property writes straight to the model. It raises
 * change notifications for itself and for the computed FormeNormee and FormeNominale, which build
 * display strings from the active mode's fields and the qualifier list. Switching mode through
 * IsNomCompose or IsNomDirect moves the entered text from one set of fields to the other.
 * Validation goes through IDataErrorInfo, and BeginEdit, EndEdit and CancelEdit snapshot, trim or
 * restore the model fields together with the qualifiers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class FormePersonnePhysiqueViewModel : FormesListViewModel.FormeViewModel, IDataErrorInfo, IEditableObject
    {
        /// <summary>
        /// Qualifier editor built on the model's own Qualificatifs collection; its change events
        /// feed the computed forms.
        /// </summary>
        private readonly QualificatifsViewModel m_Qualificatifs;
        /// <summary>
        /// Current mode: true for a composed name, false for a direct name. Only SetNomComposeState
        /// and CancelEdit write it directly, so the copy between the two field sets runs once per
        /// real change.
        /// </summary>
        private bool m_IsNomCompose;
        /// <summary>
        /// Snapshot fields filled by BeginEdit and written back to the model by CancelEdit.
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
        private Int16 m_BackupIdLangueFormeNom;
        /// <summary>
        /// Focus flags set by FocusMainField; each raises its notification only when its value
        /// changes.
        /// </summary>
        private bool m_IsPatronymeFocused;
        private bool m_IsNomDirectFocused;

        public FormePersonnePhysiqueViewModel(PersonneFormeData model, FormesListViewModel parentViewModel = null)
            : base(model, parentViewModel)
        {
            // The qualifier view model works on the model's list for the natural-person category.
            // Its handler is attached before the mode is set up.
            m_Qualificatifs = new QualificatifsViewModel(Constants.Auteur.Categorie.IdPersonnePhysique, ExtModel.Qualificatifs);
            m_Qualificatifs.PropertyChanged += Qualificatifs_PropertyChanged;
            // The form starts composed when NomDirect fails IsNonWhiteSpace. Otherwise it stays
            // direct, because m_IsNomCompose starts false and assigning false only raises
            // notifications.
            InitialiseIsNomCompose();
        }

        public PersonneFormeData ExtModel
        {
            // Casts the base Model to PersonneFormeData, the type the constructor receives.
            get { return (PersonneFormeData)Model; }
        }

        private void FormeChanged()
        {
            // Called after any field that feeds the computed strings changes. Prenom and
            // InitialPrenom are announced again so that bindings re-read them, including their
            // paired validation in the indexer.
            OnPropertyChanged("FormeNormee");
            OnPropertyChanged("FormeNominale");
            OnPropertyChanged("Prenom");
            OnPropertyChanged("InitialPrenom");
        }

        private void Qualificatifs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every qualifier change is announced again as Qualificatifs, so the indexer's
            // Qualificatifs entry is re-read. Only a change of QualificatifsList also refreshes
            // the computed forms.
            OnPropertyChanged("Qualificatifs");
            if (e.PropertyName == "QualificatifsList")
            {
                FormeChanged();
            }
        }

        private void InitialiseIsNomCompose()
        {
            IsNomCompose = !ExtModel.NomDirect.IsNonWhiteSpace();
        }

        #region Champs éditables publics

        public byte IdTypeNom
        {
            get { return ExtModel.IdTypeNom; }
            set
            {
                // Like every editable property here, the model is written and notifications raised
                // only when the value actually differs.
                if (ExtModel.IdTypeNom != value)
                {
                    ExtModel.IdTypeNom = value;
                    OnPropertyChanged("IdTypeNom");
                }
            }
        }

        public byte IdFormeNom
        {
            get { return ExtModel.IdFormeNom; }
            set
            {
                if (ExtModel.IdFormeNom != value)
                {
                    ExtModel.IdFormeNom = value;
                    OnPropertyChanged("IdFormeNom");
                    OnPropertyChanged("IsAutreLangueVisibility");
                }
            }
        }

        public string Patronyme
        {
            get { return ExtModel.Patronyme; }
            set
            {
                if (ExtModel.Patronyme != value)
                {
                    ExtModel.Patronyme = value;
                    OnPropertyChanged("Patronyme");
                    FormeChanged();
                }
            }
        }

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

        public string Prenom
        {
            get { return ExtModel.Prenom; }
            set
            {
                if (ExtModel.Prenom != value)
                {
                    ExtModel.Prenom = value;
                    // Prenom and InitialPrenom notify each other because the indexer validates
                    // them as a pair: one of the two must be filled, but not both.
                    OnPropertyChanged("Prenom");
                    OnPropertyChanged("InitialPrenom");
                    FormeChanged();
                }
            }
        }

        public string TermeRejetee
        {
            get { return ExtModel.TermeRejetee; }
            set
            {
                if (ExtModel.TermeRejetee != value)
                {
                    ExtModel.TermeRejetee = value;
                    OnPropertyChanged("TermeRejetee");
                    FormeChanged();
                }
            }
        }

        public string InitialPrenom
        {
            get { return ExtModel.InitialPrenom; }
            set
            {
                if (ExtModel.InitialPrenom != value)
                {
                    ExtModel.InitialPrenom = value;
                    OnPropertyChanged("InitialPrenom");
                    OnPropertyChanged("Prenom");
                    FormeChanged();
                }
            }
        }

        public string NomDirect
        {
            get { return ExtModel.NomDirect; }
            set
            {
                if (ExtModel.NomDirect != value)
                {
                    ExtModel.NomDirect = value;
                    OnPropertyChanged("NomDirect");
                    FormeChanged();
                }
            }
        }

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
        public string NumerotationNomCompose
        {
            get { return ExtModel.NumerotationNomCompose; }
            set
            {
                if (ExtModel.NumerotationNomCompose != value)
                {
                    ExtModel.NumerotationNomCompose = value;
                    OnPropertyChanged("NumerotationNomCompose");
                    FormeChanged();
                }
            }
        }
        public string NumerotationNomDirect
        {
            get { return ExtModel.NumerotationNomDirect; }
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

        public Int16 IdLangueFormeNom
        {
            get { return ExtModel.IdLangueFormeNom; }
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

        #endregion
        #region Champs virtuels

        public QualificatifsViewModel Qualificatifs
        {
            get { return m_Qualificatifs; }
        }
        #endregion
        #region Forme type

        /// <summary>
        /// Raises the focus flag of the active mode's main field: Patronyme for a composed name,
        /// NomDirect for a direct one.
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

        /// <summary>
        /// Permet de copier les données de NomDirect vers NomCompose et réciproquement
        /// </summary>
        private void SetNomComposeState(bool value)
        {
            // Returns early when the mode is unchanged, so repeated assignments don't move data
            // again. The field is updated before the copy, so FormeNormee, which is notified
            // during the copy, already reads the new mode.
            if (m_IsNomCompose == value)
                return;
            m_IsNomCompose = value;
            if (value)
            {
                // Direct to composed: the whole direct name becomes the surname, the composed-only
                // fields are cleared and the numbering moves across. Nothing is copied when
                // NomDirect is empty.
                if (NomDirect.Length > 0)
                {
                    Patronyme = NomDirect;
                    Prenom = InitialPrenom = TermeRejetee = string.Empty;
                    NumerotationNomCompose = NumerotationNomDirect;
                    NomDirect = NumerotationNomDirect = string.Empty;
                }
            }
            else
            {
                if (Patronyme.Length > 0)
                {
                    // Composed to direct, for example: Patronyme "Dupont", Prenom "Jean" and
                    // TermeRejetee "fils" give NomDirect "Dupont, Jean fils". With no Prenom but
                    // InitialPrenom "J." the result is "Dupont, J.", so the initial is used only
                    // when Prenom is empty.
                    var sb = new StringBuilder();
                    sb.Append(Patronyme);
                    if (Prenom.Length > 0)
                        sb.Append(", ").Append(Prenom);
                    else if (InitialPrenom.Length > 0)
                        sb.Append(", ").Append(InitialPrenom);
                    if (TermeRejetee.Length > 0)
                        sb.Append(" ").Append(TermeRejetee);
                    if (sb.Length > 0)
                        NomDirect = sb.ToString();

                    // The numbering moves to the direct field before the composed fields are
                    // cleared; clearing first would lose it.
                    NumerotationNomDirect = NumerotationNomCompose;
                    Patronyme = Prenom = InitialPrenom = TermeRejetee = NumerotationNomCompose = string.Empty;
                }
            }
            // Announced even when nothing was copied, because the mode change alone changes what
            // FormeNormee returns.
            OnPropertyChanged("Patronyme");
            OnPropertyChanged("NomDirect");
            OnPropertyChanged("FormeNormee");

            // Focus is queued through the application dispatcher instead of being set at once, so
            // it runs after the current change handling has finished.
            UIVisualizerService.ApplicationDispatcherBeginInvoke(new Action(() => FocusMainField()));
        }
        /// <summary>
        /// Only a true assignment switches the mode. Assigning false leaves the mode as it is but
        /// still raises both notifications, so bindings re-read the actual state.
        /// </summary>
        public bool IsNomDirect
        {
            get { return !m_IsNomCompose; }
            set
            {
                if (value)
                    SetNomComposeState(!value);
                OnPropertyChanged("IsNomCompose");
                OnPropertyChanged("IsNomDirect");                
            }
        }
        /// <summary>
        /// Mirror of IsNomDirect: assigning true switches to composed mode and moves a non-empty
        /// direct name into the surname.
        /// </summary>
        public bool IsNomCompose
        {
            get { return m_IsNomCompose; }
            set
            {
                if (value)
                    SetNomComposeState(value);
                OnPropertyChanged("IsNomCompose");
                OnPropertyChanged("IsNomDirect");
            }
        }

        /// <summary>
        /// La forme normée (ou normalisée), utilisée pour l'affichage et pour l'indexation, est composée du nom composé
        /// (patronyme, prénom ou initiale, numérotation, terme rejeté) ou du nom direct suivi de sa numérotation,
        /// puis des qualificatifs entre parenthèses, séparés par " ; ".
        /// </summary>
        public override string FormeNormee
        {
            get
            {
                var forme = new StringBuilder();

                // Composed example: Patronyme "Dupont", Prenom "Jean", NumerotationNomCompose "II"
                // and the qualifiers "peintre" and "graveur" give "Dupont, Jean II (peintre ;
                // graveur)". Prenom and InitialPrenom are both appended when both are set.
                if (IsNomCompose)
                {
                    forme.Append(Patronyme);
                    if (Prenom.Length > 0)
                    {
                        forme.Append(", ").Append(Prenom);
                    }
                    if (InitialPrenom.Length > 0)
                    {
                        forme.Append(", ").Append(InitialPrenom);
                    }
                    if (NumerotationNomCompose.Length > 0)
                    {
                        forme.Append(" ").Append(NumerotationNomCompose);
                    }
                    if (TermeRejetee.Length > 0)
                    {
                        forme.Append(" ").Append(TermeRejetee);
                    }
                    // The composed part ends with a left-to-right mark, U+200E, whenever RTL.IsRTL
                    // reports the surname.
                    if (RTL.IsRTL(Patronyme))
                    {
                        forme.Append('\u200E');
                    }
                }
                else
                {
                    forme.Append(NomDirect);
                    if (NumerotationNomDirect.Length != 0)
                    {
                        forme.Append(' ').Append(NumerotationNomDirect);
                    }
                }

                // FormeAuLong is a fallback only when the mode's fields produced nothing. EndEdit
                // sets it to null, so after an edit the fallback no longer applies.
                if (forme.Length == 0 && !String.IsNullOrEmpty(FormeAuLong))
                    forme.Append(FormeAuLong);

                if (Qualificatifs.QualificatifsList.Count > 0)
                {
                    forme.Append(" (");
                    foreach (var titre in Qualificatifs.QualificatifsList)
                    {
                        forme.Append(titre.Texte).Append(" ; ");
                    }
                    // Drops the trailing " ; " left by the loop. This runs only when there is at
                    // least one qualifier, so the builder then holds at least five characters.
                    forme.Remove(forme.Length - 3, 3);
                    forme.Append(')');
                }

                return forme.ToString();
            }
        }

        /// <summary>
        /// La forme nominale est composée des prénoms, suivis de l'éventuelle particule, puis du nom
        /// (précédé de l'honorifique pour un nom direct) et de la numérotation.
        /// </summary>
        public override string FormeNominale
        {
            get
            {
                string particule = null;
                string honorifique = null;
                // Only nobility and religious titles are scanned. A title ending in " de", " d'",
                // " von" or " vom" becomes the particle, and an exact match in the lower-case list
                // becomes the honorific. When several titles match, the last one wins.
                foreach (var titre in Qualificatifs.QualificatifsList)
                {
                    if (titre.IdTypeQualificatif == Constants.Personne.TypeQualificatif.IdTitreNobiliaire || 
                        titre.IdTypeQualificatif == Constants.Personne.TypeQualificatif.IdTitreReligieux)
                    {
                        if (titre.Texte.EndsWith(" de") || titre.Texte.EndsWith(" d'") ||
                            titre.Texte.EndsWith(" von") || titre.Texte.EndsWith(" vom"))
                        {
                            particule = titre.Texte;
                        }

                        // Contains on this array compares whole strings with case sensitivity, so
                        // "Saint" with a capital does not match.
                        if (new[] { "saint", "saints", "sainte", "saintes", "frère", "frères", "sœur", "sœurs"}.Contains(titre.Texte))
                        {
                            honorifique = titre.Texte;
                        }
                    }
                }

                var formeNominale = new StringBuilder();
                if (IsNomCompose)
                {
                    if (Prenom.Length > 0)
                    {
                        formeNominale.Append(Prenom);
                    }
                    if (InitialPrenom.Length > 0)
                    {
                        if (formeNominale.Length > 0)
                            formeNominale.Append(' ');
                        formeNominale.Append(InitialPrenom);
                    }
                    if (TermeRejetee.Length > 0)
                    {
                        if (formeNominale.Length > 0)
                            formeNominale.Append(' ');
                        formeNominale.Append(TermeRejetee);
                    }
                }
                // Composed example: Prenom "Jean", particle "comte de", Patronyme "Dupont" and
                // NumerotationNomCompose "II" give "Jean, comte de Dupont II". The comma appears
                // only when something comes before the particle.
                if (particule != null)
                {
                    if (formeNominale.Length > 0)
                        formeNominale.Append(", ");
                    formeNominale.Append(particule);
                }
                if (IsNomCompose)
                {
                    if (formeNominale.Length > 0)
                        formeNominale.Append(' ');
                    formeNominale.Append(Patronyme);
                    if (NumerotationNomCompose.Length > 0)
                    {
                        formeNominale.Append(" ").Append(NumerotationNomCompose);
                    }
                }
                else
                {
                    // The honorific is used only for a direct name and follows any particle; for
                    // example "saint" and NomDirect "Benoît" give "saint Benoît".
                    if (honorifique != null)
                    {
                        if (formeNominale.Length > 0)
                            formeNominale.Append(' ');
                        formeNominale.Append(honorifique);
                    }
                    if (formeNominale.Length > 0)
                        formeNominale.Append(' ');
                    formeNominale.Append(NomDirect);
                    if (NumerotationNomDirect.Length != 0)
                    {
                        formeNominale.Append(' ').Append(NumerotationNomDirect);
                    }
                }

                return formeNominale.ToString();
            }
        }

        public bool IsAutreLangueVisibility
        {
            get { return true; }
        }

        public void CleanupFields()
        {
            // Clears the inactive mode's fields directly on the model, without change
            // notifications, so only the active mode's values remain.
            if (IsNomCompose)
                ExtModel.NomDirect = ExtModel.NumerotationNomDirect = string.Empty;
            else
                ExtModel.TermeRejetee = ExtModel.Patronyme = ExtModel.NumerotationNomCompose = ExtModel.Prenom = ExtModel.InitialPrenom = string.Empty;
        }

        public System.Collections.Generic.IList<IdLibelle<byte>> TypeNomList
        {
            // Lists are read from the shared InstanceData on each access.
            get { return InstanceData.Instance.Personne.TypeNomList; }
        }

        public System.Collections.Generic.IList<IdLibelle<byte>> FormeNomList
        {
            get { return InstanceData.Instance.Personne.FormeNomList; }
        }

        public System.Collections.IEnumerable LangueList
        {
            // Built anew on each read: the shared language list, preceded by an entry with id -1
            // labelled "-".
            get { return new PrefixedReadOnlyList<IdLibelle<short>>(new IdLibelle<Int16>(-1, "-"), InstanceData.Instance.Global.LangueList); }
        }

        public EntiteReference CreateNow()
        {
            // Sends the current model to CreatePersonneForme and returns the reference it gives
            // back. The using block disposes the service holder after the call, even when the call
            // throws.
            using (var serviceHolder = ServiceFactory.CreateService<IAuteurDomainService>())
            {
                return serviceHolder.Proxy.CreatePersonneForme(ExtModel);
            }
        }

        #endregion
        #region Methods IDataErrorInfo

        public override bool CanClose()
        {
            // A form can close only when Error reports nothing, that is, null or empty.
            return string.IsNullOrEmpty(Error);
        }

        public string Error
        {
            get
            {
                var errors = new StringBuilder();
                // Checks only the active mode. A direct name needs NomDirect; a composed name
                // needs Patronyme and exactly one of Prenom and InitialPrenom. Qualifier errors
                // are added in both modes.
                if (IsNomDirect)
                {
                    if (string.IsNullOrWhiteSpace(NomDirect))
                        errors.AppendLine("Le nom direct est un champ obligatoire");
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(Patronyme))
                    {
                        errors.AppendLine("Le patronyme est un champ obligatoire");
                    }
                    else 
                    {
                        if (string.IsNullOrWhiteSpace(Prenom) && string.IsNullOrWhiteSpace(InitialPrenom))
                        {
                            errors.AppendLine("Si uniquement le patronyme est renseigné, la création doit se faire dans le nom direct");
                        }
                        else if (!string.IsNullOrWhiteSpace(Prenom) && !string.IsNullOrWhiteSpace(InitialPrenom))
                        {
                            errors.AppendLine("Un nom composé a soit un prénom, soit une initiale de prénom: c'est l'un ou l'autre");
                        }
                    }
                }

                Qualificatifs.GetQualificatifErrors(errors);

                // AppendLine ends each message with a line break, so the final Environment.NewLine
                // is cut off. Null is returned when no message was added.
                return errors.Length > 0 ? errors.ToString(0, errors.Length - Environment.NewLine.Length) : null;
            }
        }

        /// <summary>
        /// Retourne l'erreur de validation d'un champ si la valeur est incohérente
        /// </summary>
        /// <param name="columnName">nom du champ</param>
        /// <returns>une chaîne décrivant l'erreur s'il y'en a une, null sinon</returns>
        public string this[string columnName]
        {
            get
            {
                // Same rules as Error, but each message is reported only for the column it
                // concerns. The first-name rule is reported on both Prenom and InitialPrenom, and
                // only once Patronyme is filled.
                var errors = new StringBuilder();
                if (IsNomDirect)
                {
                    if (columnName == "NomDirect")
                    {
                        if (!NomDirect.IsNonWhiteSpace())
                            errors.AppendLine("Le nom direct est un champ obligatoire");
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(Patronyme))
                    {
                        if (columnName == "Patronyme")
                            errors.AppendLine("Le patronyme est un champ obligatoire");
                    }
                    else if (columnName == "Prenom" || columnName == "InitialPrenom")
                    {
                        if (string.IsNullOrWhiteSpace(Prenom) && string.IsNullOrWhiteSpace(InitialPrenom))
                        {
                            errors.AppendLine("Si uniquement le patronyme est renseigné, la création doit se faire dans le nom direct");
                        }
                        else if (!string.IsNullOrWhiteSpace(Prenom) && !string.IsNullOrWhiteSpace(InitialPrenom))
                        {
                            errors.AppendLine("Un nom composé a soit un prénom, soit une initiale de prénom: c'est l'un ou l'autre");
                        }
                    }
                }

                if (columnName == "Qualificatifs")
                {
                    Qualificatifs.GetQualificatifErrors(errors);
                }

                return errors.Length > 0 ? errors.ToString(0, errors.Length - Environment.NewLine.Length) : null;
            }
        }

        #endregion
        #region Methods IEditableObject

        public void BeginEdit()
        {
            // Snapshots every model field this class edits, then the qualifiers, for CancelEdit to
            // restore.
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
            ((IEditableObject)Qualificatifs).BeginEdit();
        }

        public void EndEdit()
        {
            // Clearing FormeAuLong makes FormeNormee depend only on the edited fields from here
            // on.
            Model.FormeAuLong = null;

            // Surrounding whitespace is trimmed from every text field before the qualifiers
            // commit.
            ExtModel.Patronyme = ExtModel.Patronyme.Trim();
            ExtModel.Prenom = ExtModel.Prenom.Trim();
            ExtModel.TermeRejetee = ExtModel.TermeRejetee.Trim();
            ExtModel.InitialPrenom = ExtModel.InitialPrenom.Trim();
            ExtModel.NomDirect = ExtModel.NomDirect.Trim();
            ExtModel.NumerotationNomCompose = ExtModel.NumerotationNomCompose.Trim();
            ExtModel.NumerotationNomDirect = ExtModel.NumerotationNomDirect.Trim();

            ((IEditableObject)Qualificatifs).EndEdit();
        }

        public void CancelEdit()
        {
            // Restores the snapshot straight into the model, so no notifications are raised for
            // the fields themselves.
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
            ((IEditableObject)Qualificatifs).CancelEdit();
            // The mode field is set first, so InitialiseIsNomCompose finds it already matching.
            // SetNomComposeState then skips the copy, and only the mode notifications are raised.
            m_IsNomCompose = !ExtModel.NomDirect.IsNonWhiteSpace();
            InitialiseIsNomCompose();
        }
        #endregion
    }
}
