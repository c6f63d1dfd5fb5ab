/*
 * Edits the summary-and-notes part of a registration record. ReloadImplementation fetches a
 * ResumeNotesData through the domain service, and the properties read and write that object in
 * place until SaveImplementation copies the notes back and sends it. Notes are edited through
 * nested list and item view models, each note in its own dialog whose validation rejects a missing
 * type, blank text or a type already used by another note. Writing languages come through a
 * LanguesEditViewModel rebuilt on each reload. Column validation, a lazily fetched work summary
 * and spellcheck calls that swallow failures complete the part.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;
    using SynoVex.Welnolia.Refonte.Constants.Extensions;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
    using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Welnolia.Refonte.Shared.Security;
    using SynoVex.Welnolia.Refonte.Shared.TableData;
    using SynoVex.Utility;
    using SynoVex.Utility.Extensions;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Utility.WCF;
    using Constants.Enregistrement;
    using DataContracts.Data.Enregistrement;
    using DataContracts.Data.Systeme;
    using ClientLayer;
    using ClientLayer.Services;

    /// <summary>
    /// Also serves as the spellchecker for its bound fields through Spellcheck and
    /// AddWordToDictionary below.
    /// </summary>
    public class ResumeNotesViewModel : FichePartEditViewModelBase, IBoundSpellchecker {
        /// <summary>
        /// Ranked list of notes. Any property change on the list re-runs the auto-width layout,
        /// while the outer view model separately marks itself changed.
        /// </summary>
        public class NotesViewModel : RankedListViewModel<NoteViewModel> {
            internal NotesViewModel() : base() {
                AutoWidthViewModel = new AutoWidthViewModel();
                PropertyChanged += NotesViewModel_PropertyChanged;
            }

            private void NotesViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                AutoWidthViewModel.TriggerAutoWidth();
            }

            public AutoWidthViewModel AutoWidthViewModel { get; private set; }

            /// <summary>
            /// True when another note in the list has the same type. The note itself is skipped by
            /// reference, so a lone note never clashes with itself.
            /// </summary>
            internal bool ContainsNoteType(NoteViewModel note) {
                foreach (NoteViewModel existingNote in List) {
                    if (!ReferenceEquals(note, existingNote) && (note.Model.TypeNote == existingNote.TypeNote)) {
                        return true;
                    }
                }

                return false;
            }

            #region Surcharge CommonListViewModel<NoteViewModel> (Add)

            public override bool CanAdd {
                get {
                    return true;
                }
            }

            /// <summary>
            /// The new note gets a fresh NoteData and joins the list only if its dialog returns
            /// true; cancelling discards it.
            /// </summary>
            protected override void Add() {
                var noteVM = new NoteViewModel(this, null);

                // A null or false dialog result is treated as a cancel.
                var result = noteVM.ExecuteDialog("Note", "DialogWindow", "Nouvelle note");
                if (result.HasValue && result.Value) {
                    Add(noteVM);
                }
            }

            protected override bool CanEdit(NoteViewModel item) {
                return true;
            }

            /// <summary>
            /// Edits act directly on the item's model, so only a confirmed dialog signals a change.
            /// </summary>
            protected override void Edit(NoteViewModel item) {
                var result = item.ExecuteDialog("Note", "DialogWindow", "Edition d'une note");
                if (result.HasValue && result.Value) SignalChanged();
            }
            
            #endregion

            /// <summary>
            /// Replaces the whole list, and null notes leave it empty. Each item wraps the given
            /// NoteData instance, so edits reach the loaded model.
            /// </summary>
            public void Reload(IEnumerable<ResumeNotesData.NoteData> notes) {
                List.Clear();
                if (notes != null) {
                    foreach (var note in notes) {
                        Add(new NoteViewModel(this, note));
                    }
                }
            }

        }

        /// <summary>
        /// One note row and its dialog. Edits write straight into Model, and BeginEdit and
        /// CancelEdit snapshot and restore the type and text.
        /// </summary>
        public class NoteViewModel : RankedListItemViewModel<NotesViewModel>, IEditableObject, IDataErrorInfo {
            public readonly ResumeNotesData.NoteData Model;

            private ICommand m_CloseDialogCommand;

            /// <summary>
            /// OK of the "Note" dialog: closes it once the note is valid.
            /// </summary>
            public ICommand CloseDialogCommand {
                // The command is created once, on first read, and its CanExecute follows
                // CanCloseDialog.
                get { return m_CloseDialogCommand ?? (m_CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), CanCloseDialog)); }
            }

            private TypeNote m_TypeNote;
            private string m_Note;


            public IList<IdLibelle<TypeNote>> TypeNoteList { get; private set; }

            public NoteViewModel(NotesViewModel parentViewModel, ResumeNotesData.NoteData model) : base(parentViewModel) {
                // A null model means a new note backed by an empty NoteData.
                Model = model ?? new ResumeNotesData.NoteData();

                // Choices are shown as "Code - Libelle" from the shared type table, e.g. code A
                // with label X becomes "A - X".
                TypeNoteList = InstanceData.Instance.Enregistrement.TypeNote.List
                    .Select(l =>
                            IdLibelle.New(
                                l.Id,
                                string.Concat(l.Code, " - ", l.Libelle))).ToList();
            }

            public TypeNote TypeNote {
                get {
                    return Model.TypeNote;
                }

                set {
                    // Raises both TypeNote and Type, because Type is derived from the type's code.
                    if (TypeNote != value) {
                        Model.TypeNote = value;
                        OnPropertyChanged("TypeNote");
                        OnPropertyChanged("Type");
                    }
                }
            }
            public string Type {
                get {
                    return InstanceData.Instance.Enregistrement.TypeNote.GetCode(TypeNote);
                }
            }

            public string Note {
                get {
                    return Model.Note;
                }

                set {
                    // Null is stored as empty text, so validation and comparison always see a
                    // string.
                    var @new = value ?? string.Empty;
                    if (@new != Model.Note) {
                        Model.Note = @new;
                        OnPropertyChanged("Note");
                    }
                }
            }


            /// <summary>
            /// Snapshot for CancelEdit. EndEdit keeps the current values, since they are already in
            /// Model.
            /// </summary>
            public void BeginEdit() {
                m_TypeNote = TypeNote;
                m_Note = Note;
            }

            public void CancelEdit() {
                // Restoring through the setters raises change notifications only for fields that
                // differ from the snapshot.
                TypeNote = m_TypeNote;
                Note = m_Note;
            }

            public void EndEdit() { }


            public string Error {
                get {
                    return this.ConcatenatedColumnErrors("TypeNote", "Note");
                }
            }

            public string this[string columnName] {
                get {
                    switch (columnName) {
                        case "TypeNote":
                            // An id of 0 is treated as no type chosen.
                            if (TypeNote.GetId() == 0) {
                                return "Le type est obligatoire";
                            }

                            // The type is rejected when a sibling note already uses it.
                            if (ParentViewModel.ContainsNoteType(this)) {
                                return "Le type de la note existe déjà";
                            }

                            break;
                        case "Note":
                            if (!Note.IsNonWhiteSpace()) {
                                return "Le texte de la note est obligatoire";
                            }
                            break;
                    }

                    return string.Empty;
                }
            }

            private bool CanCloseDialog() {
                // OK stays disabled while any column message is non-empty.
                return string.IsNullOrEmpty(Error);
            }
        }

        private int m_IdEnregistrement;
        /// <summary>
        /// Data loaded for m_IdEnregistrement. The properties edit it in place, and it is sent back
        /// as a whole on save.
        /// </summary>
        private ResumeNotesData m_Model;

        // Définit si la oeuvre a été lue au moins une fois
        private bool m_ResumeOeuvreLoaded;

        /// <summary>
        /// Cached work summary filled by ResumeOeuvre.
        /// </summary>
        private string m_ResumeOeuvre;

        /// <summary>
        /// Built once in the constructor and kept. Reloads refill it rather than replace it, so the
        /// subscription to its changes survives.
        /// </summary>
        private readonly NotesViewModel m_Notes;

        private bool m_IsResumeFocused;
        private LanguesEditViewModel m_LanguesEditVM;

        public int IdEnregistrement {
            set {
                // Only stores the id used by later reloads, saves and the work-summary fetch;
                // nothing is reloaded here.
                m_IdEnregistrement = value;
                
            }
        }

        public OpenFichesDialogueViewModel OpenFichesDialogue { get; private set; }
        #region Constructeur

        /// <summary>
        /// The dialogue-sheet panel is given the summary control.
        /// </summary>
        public ResumeNotesViewModel(int idEnregistrement, bool showDialogOnException = true) {
            // Notes and OpenFichesDialogue are built before Reload, because ReloadImplementation
            // reads both.
            m_IdEnregistrement = idEnregistrement;
            m_Notes = new NotesViewModel();
            m_Notes.PropertyChanged += Notes_PropertyChanged;
            OpenFichesDialogue = new OpenFichesDialogueViewModel(idEnregistrement, Constants.Systeme.TypeControleAction.FdCResume, null);
            Reload(showDialogOnException);
        }

        void Notes_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Any property change raised by the notes list marks the part as changed.
            IsChanged = true;
        }

        #endregion

        #region Surcharge FicheViewModelBase

        protected override bool ReloadImplementation() {
            using (ServiceHolder<IEnregistrementDomainService> service = ServiceFactory.CreateService<IEnregistrementDomainService>()) {
                // Replaces the whole model, so earlier unsaved values are dropped.
                m_Model = service.Proxy.GetResumeNotesData(m_IdEnregistrement);
            }

            Notes.Reload(m_Model.Notes);
            OpenFichesDialogue.Reload(m_Model.FichesDialogueOuvertes);
            // The old languages view model is unhooked before it is replaced, so it no longer
            // relays changes.
            if (LanguesEditVM != null) {
                LanguesEditVM.PropertyChanged -= LanguesEdit_PropertyChanged;
            }
            LanguesEditVM = new LanguesEditViewModel(m_Model.IdLangueEcriture, null);
            // Each language item loses the entry with Id 44 from its choices. The handler is
            // attached only after this trimming.
            foreach (var langueVM in LanguesEditVM.Items) {
                var fr = langueVM.LangueList.FirstOrDefault(p => p.Id == 44);
                if (fr != null) {
                    langueVM.LangueList.Remove(fr);   //On enleve le français des possibilités hors langue écriture
                }
            }
            LanguesEditVM.PropertyChanged += LanguesEdit_PropertyChanged;

            // Bound views re-read values that now come from the new model.
            OnPropertyChanged("Resume");
            OnPropertyChanged("IdLangueEcriture");

            // Raises a change only when focus was not already requested.
            IsResumeFocused = true;
            
            return true;
        }

        protected override EventArgs SaveImplementation() {
            // Notes are rebuilt from the list in its current order, so removed notes drop out and
            // new ones are added.
            m_Model.Notes.Clear();
            foreach (var noteVM in Notes.List) {
                m_Model.Notes.Add(noteVM.Model);
            }

            const string TraceMethod = "Enregistrement/ResumeNotes/Enregistrer";
            // Missing TraceLog or TraceLogPath settings are passed as empty strings.
            var traceIt = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "", TraceMethod);
            traceIt.BeginTrace();
            using (ServiceHolder<IEnregistrementDomainService> service = ServiceFactory.CreateService<IEnregistrementDomainService>()) {
                service.Proxy.UpdateResumeNotesData(m_IdEnregistrement, m_Model);
            }
            traceIt.EndTrace();

            // No event data is returned after a save.
            return null;
        }

        protected override void ClearImplementation() {
        }
        #endregion

        private void LanguesEdit_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Any change inside the languages view model is relayed as a change of LanguesEditVM
            // itself.
            OnPropertyChanged("LanguesEditVM");
        }

        public String Resume {
            get {
                // Null until a model has been loaded.
                return m_Model == null ? null : m_Model.Resume.NotNull();
            }

            set {
                var @new = value.NotNull();
                // Both sides go through NotNull, so the comparison is made on the same form.
                if (@new != m_Model.Resume.NotNull()) {
                    m_Model.Resume = @new;
                    OnPropertyChanged("Resume");
                    // Asks WPF to re-query command CanExecute, so commands re-evaluate against the
                    // new summary.
                    CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        /// <summary>
        /// Focus sur le champ Résumé DBL100482 - Gestion des focus dans la fiche ressource
        /// </summary>
        public bool IsResumeFocused {
            get {
                return m_IsResumeFocused;
            }

            set {
                if (value != m_IsResumeFocused) {
                    m_IsResumeFocused = value;
                    OnPropertyChanged("IsResumeFocused");
                }
            }
        }

        public Boolean Copyright {
            get {
                return m_Model.Copyright;
            }

            set {
                if (value != m_Model.Copyright) {
                    m_Model.Copyright = value;
                    OnPropertyChanged("Copyright");
                }
            }
        }

        public Boolean EmbargoResume {
            get {
                return m_Model.EmbargoResume;
            }

            set {
                if (value != m_Model.EmbargoResume) {
                    m_Model.EmbargoResume = value;
                    OnPropertyChanged("EmbargoResume");
                }
            }
        }

        public Boolean EmbargoResumeEditable {
            get {
                // Checked against the current principal's roles on every read.
                return CustomPrincipal.ClientIsInRole("Enregistrement.EmbargoResume");
            }
        }

        public NotesViewModel Notes {
            get {
                return m_Notes;
            }
        }

        public String ResumeOeuvre
        {
            get
            {
                // Fetched once, on first read. The flag is set even after a failure, so a failed
                // fetch is not retried and the value stays as it was, which is null at first.
                if (!m_ResumeOeuvreLoaded)
                {
                    try
                    {
                        using (ServiceHolder<IEnregistrementService> service = ServiceFactory.CreateService<IEnregistrementService>()) {
                            m_ResumeOeuvre = service.Proxy.GetOeuvreResume(m_IdEnregistrement);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionDialogViewModel.ShowDialog(ex);
                    }
                    m_ResumeOeuvreLoaded = true;
                }
                return m_ResumeOeuvre;
            }
        }

        public bool HasResumeOeuvre
        {
            // Reading this triggers the lazy fetch of ResumeOeuvre.
            get { return !String.IsNullOrEmpty(ResumeOeuvre); }
        }

        public LanguesEditViewModel LanguesEditVM {
            get {
                return m_LanguesEditVM;
            }
            set {
                if (value != m_LanguesEditVM) {
                    m_LanguesEditVM = value;
                    OnPropertyChanged("LanguesEditVM");
                }
            }
        }

        public List<short> IdLangueEcriture {
            get {
                return m_Model.IdLangueEcriture;
            }
            set {
                // Compared by reference, so assigning a different list with the same ids still
                // counts as a change.
                if (value != m_Model.IdLangueEcriture) {
                    m_Model.IdLangueEcriture = value;
                    OnPropertyChanged("IdLangueEcriture");
                }
            }
        }
        public string LanguesEcriture {
            get {
                var languesIds = IdLangueEcriture; 
                // No languages gives an empty string without calling the formatter.
                if (languesIds == null) {
                    return String.Empty;
                }
                return InstanceData.Instance.Global.IdLanguesToString(languesIds);
            }
        }

        #region IDataErrorInfo

        public override string Error {
            get {
                // Built from the indexer's checks for these four columns.
                return this.ConcatenatedColumnErrors("Notes", "Resume", "EmbargoResume", "IdLangueEcriture");
            }
        }

        public override string this[string columnName] {
            get {
                switch (columnName) {
                    case "Notes":
                        // Returns only the message of the first failing note; later notes are not
                        // reported.
                        foreach (NoteViewModel note in Notes.List) {
                            string noteError = note.Error;
                            if (!String.IsNullOrEmpty(noteError)) {
                                return noteError;
                            }
                        }
                        break;
                    case "Resume":
                        //verif logicielle de la contrainte de base
                        if (Resume != null && Resume.Length > 400) {
                            return string.Format("Le résumé est limité à {0} caractères", 400);
                        }
                        break;
                    case "EmbargoResume":
                        // Embargo needs a non-empty summary and then the model's
                        // EmbargoResumePossible flag. The empty-summary message wins when both
                        // fail.
                        if (EmbargoResume && Resume.Length == 0) {
                            return string.Format("Embargo impossible sans résumé");
                        }
                        if (EmbargoResume && !m_Model.EmbargoResumePossible) {
                            return string.Format("Embargo impossible (date de parution)");
                        }
                        break;
                    case "IdLangueEcriture":
                        // Null and empty lists both fail, so at least one writing language is
                        // required.
                        if (IdLangueEcriture == null || IdLangueEcriture.Count == 0) {
                            return string.Format("Une langue d'écriture est obligatoire");
                        }
                        break;
                }
                return String.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Check d'orthographe du test passé en paramètre 
        /// Si une erreur est levée (exception quelconque) on retourne un null pour simuler l'inhibition de l'orthograph
        /// </summary>
        /// <param name="text">Texte à vérifié</param>
        /// <returns>resultat de la vérifiction orthographique  (/!\ null si erreur levée</returns>
        public string Spellcheck(string text) {
            // Any failure, including creating the service, yields null, the same result as
            // spellcheck being off.
            try {
                using (ServiceHolder<ISystemeService> service = ServiceFactory.CreateService<ISystemeService>()) {
                    return service.Proxy.Spellcheck(text);
                }
            } catch (Exception){ }
            
            return null;
        }

        /// <summary>
        /// Ajoute un mot au dictionnaire Orthographique
        /// </summary>
        /// <param name="word">Mot à ajouter</param>
        public void AddWordToDictionary(string word) {
            // Failures are ignored, and the caller gets no signal that the word was not added.
            try {
                using (ServiceHolder<ISystemeService> service = ServiceFactory.CreateService<ISystemeService>()) {
                    service.Proxy.AddWordToDictionary(word);
                }
            } catch (Exception) {}
        }

        public bool HasDictionnaireOrthographiqueHabilitation
        {
            get
            {
                // Role check on every read.
                return CustomPrincipal.ClientIsInRole("DictionnaireOrthographique");
            }
        }
    }
}
