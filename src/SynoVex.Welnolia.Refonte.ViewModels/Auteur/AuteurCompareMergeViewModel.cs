/*
 * Drives a side-by-side screen that compares one auteur with a second, user-picked auteur and
 * merges them. The constructor wraps the given auteur, wires the commands and calls MyReload,
 * which stays not ready until PickOtherAuteur sets the other id. MyReload then fetches an
 * AuteurMerge from IAuteurDomainService, fills the four line lists and publishes the merge flags,
 * errors and warnings. The user either moves checked oeuvres between the sides or, after
 * confirming, merges one fiche wholly into the other. MySave writes the lists and flags back into
 * that same AuteurMerge, sends it to the service and raises FicheChanged, so it relies on MyReload
 * having loaded a merge first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows.Input;
using WelnoliaUtility;

using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Oeuvre;


namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurCompareMergeViewModel : ViewModelBase, IDataErrorInfo, INotifyFicheChanged
    {
        /// <summary>
        /// Full-merge state flags. Clear resets them but MyReload does not, so once a full merge
        /// has been saved, the move and merge commands stay disabled until Clear runs.
        /// </summary>
        private bool m_MergeCompletelySet;
        private bool m_MergeCompletelyToThisSet;
        private bool m_MergeCompletelyToOtherSet;

        /// <summary>
        /// Becomes true only after MyReload has loaded merge data for a chosen other auteur. It is
        /// false at construction, after Clear, and when no other auteur is set.
        /// </summary>
        public bool Ready
        {
            get { return m_Ready; }
            set { if (value != m_Ready) { m_Ready = value; OnPropertyChanged("Ready"); } }
        }
        private bool m_Ready;


        public bool CanMerge
        {
            get { return m_CanMerge; }
            set { if (value != m_CanMerge) { m_CanMerge = value; OnPropertyChanged("CanMerge"); } }
        }
        private bool m_CanMerge;


        /// <summary>
        /// Not simply the negation of CanMerge. Both are false while no other auteur is chosen, so
        /// a view can tell "nothing to compare yet" apart from "comparison found blocking
        /// conflicts".
        /// </summary>
        public bool CannotMerge
        {
            get { return m_CannotMerge; }
            set { if (value != m_CannotMerge) { m_CannotMerge = value; OnPropertyChanged("CannotMerge"); } }
        }
        private bool m_CannotMerge;


        public AuteurSyntheseViewModel ThisSynthese
        {
            get { return m_ThisSynthese; }
            private set { m_ThisSynthese = value; OnPropertyChanged("ThisSynthese"); }
        }
        private AuteurSyntheseViewModel m_ThisSynthese;
        public ObservableCollection<EnregistrementLineViewModel> ThisEnregistrementList { get; private set; }
        public ObservableCollection<OeuvreLineViewModel> ThisOeuvreList { get; private set; }

        public AuteurSyntheseViewModel OtherSynthese
        {
            get { return m_OtherSynthese; }
            private set { m_OtherSynthese = value; OnPropertyChanged("OtherSynthese"); }
        }
        private AuteurSyntheseViewModel m_OtherSynthese;
        public ObservableCollection<EnregistrementLineViewModel> OtherEnregistrementList { get; private set; }
        public ObservableCollection<OeuvreLineViewModel> OtherOeuvreList { get; private set; }

        public ICommand PickOtherAuteurCommand { get; private set; }
        public ICommand EditOtherAuteurCommand { get; private set; }
        public ICommand MoveOeuvreToOtherCommand { get; private set; }
        public ICommand MoveOeuvreToThisCommand { get; private set; }
        public ICommand MergeCompletelyToThisCommand { get; private set; }
        public ICommand MergeCompletelyToOtherCommand { get; private set; }

        public bool MergeCompletelySet
        {
            get { return m_MergeCompletelySet; }
            private set { if (value != m_MergeCompletelySet) { m_MergeCompletelySet = value; OnPropertyChanged("MergeCompletelySet"); } }
        }

        public bool MergeCompletelyToThisSet
        {
            get { return m_MergeCompletelyToThisSet; }
            private set { if (value != m_MergeCompletelyToThisSet) { m_MergeCompletelyToThisSet = value; OnPropertyChanged("MergeCompletelyToThisSet"); } }
        }

        public bool MergeCompletelyToOtherSet
        {
            get { return m_MergeCompletelyToOtherSet; }
            private set { if (value != m_MergeCompletelyToOtherSet) { m_MergeCompletelyToOtherSet = value; OnPropertyChanged("MergeCompletelyToOtherSet"); } }
        }

        public IList<string> MergeErrorList
        {
            get { return m_MergeErrorList; }
            // Compares by reference, so assigning a new list with the same contents still raises
            // the change notification.
            set { if (!ReferenceEquals(value, m_MergeErrorList)) { m_MergeErrorList = value; OnPropertyChanged("MergeErrorList"); } }
        }
        private IList<string> m_MergeErrorList;

        public IList<string> MergeWarningList
        {
            get { return m_MergeWarningList; }
            // HasMergeWarnings is derived from this list, so its notification is raised here too.
            // Without it, bindings to HasMergeWarnings would keep showing stale results.
            set { if (!ReferenceEquals(value, m_MergeWarningList)) { m_MergeWarningList = value; OnPropertyChanged("MergeWarningList"); OnPropertyChanged("HasMergeWarnings"); } }
        }
        private IList<string> m_MergeWarningList;

        /// <summary>
        /// Never null in practice, because the constructor's MyReload call assigns a list in both
        /// of its branches.
        /// </summary>
        public bool HasMergeWarnings { get { return MergeWarningList.Count > 0; } }

        /// <summary>
        /// Merge snapshot returned by the service in MyReload. MySave writes the edited lists and
        /// flags back into this same object before sending it.
        /// </summary>
        private AuteurMerge m_AuteurMerge;
        /// <summary>
        /// Id of the auteur being compared. Null means none is chosen, including when the picker
        /// returned this auteur itself.
        /// </summary>
        private int? m_OtherIdAuteur;

        /// <summary>
        /// Starting with an empty delegate lets SignalFicheChanged invoke the event without a null
        /// check when nobody has subscribed.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = delegate { };

        protected void SignalFicheChanged(EventArgs eventArgs) { FicheChanged(this, eventArgs); }

        public AuteurCompareMergeViewModel(AuteurViewModel auteurViewModel)
        {
            this.ThisSynthese = new AuteurSyntheseViewModel(auteurViewModel);

            this.PickOtherAuteurCommand = new DelegateCommand(this.PickOtherAuteur);
            this.EditOtherAuteurCommand = new DelegateCommand(this.EditOtherAuteur);

            this.ThisEnregistrementList = new ObservableCollection<EnregistrementLineViewModel>();
            this.ThisOeuvreList = new ObservableCollection<OeuvreLineViewModel>();
            this.OtherEnregistrementList = new ObservableCollection<EnregistrementLineViewModel>();
            this.OtherOeuvreList = new ObservableCollection<OeuvreLineViewModel>();

            this.MoveOeuvreToOtherCommand = new DelegateCommand(this.MoveOeuvreToOther, this.CanMoveOeuvreToOther);
            this.MoveOeuvreToThisCommand = new DelegateCommand(this.MoveOeuvreToThis, this.CanMoveOeuvreToThis);
            this.MergeCompletelyToThisCommand = new DelegateCommand(this.MergeCompletelyToThis, this.CanMergeCompletely);
            this.MergeCompletelyToOtherCommand = new DelegateCommand(this.MergeCompletelyToOther, this.CanMergeCompletely);

            // m_OtherIdAuteur is still null here, so the MyReload call below takes its empty
            // branch. It sets empty error and warning lists and leaves Ready false.
            Ready = false;

            this.MyReload();
        }

        /// <summary>
        /// Both IDataErrorInfo members return null, which tells bindings that this view model has
        /// no validation errors.
        /// </summary>
        public string Error { get { return null; } }
        public string this[string columnName]  { get { return null; } }

        public void MySave()
        {
            CollectionUtils.AssignTo(this.ThisOeuvreList.Select(elvm => elvm.Content.EntiteReference.Id), this.m_AuteurMerge.ThisIdsEnregistrement);
            CollectionUtils.AssignTo(this.OtherOeuvreList.Select(elvm => elvm.Content.EntiteReference.Id), this.m_AuteurMerge.OtherIdsEnregistrement);
            this.m_AuteurMerge.MergeCompletelyToThis = this.m_MergeCompletelyToThisSet;
            this.m_AuteurMerge.MergeCompletelyToOther = this.m_MergeCompletelyToOtherSet;

            this.m_AuteurMerge.PrepareForUpdate();

            using (var service = ServiceFactory.CreateService<IAuteurDomainService>())
                service.Proxy.UpdateAuteurMerge(this.m_AuteurMerge);

            // The change type reported depends on which full-merge flag, if any, was set before
            // the save.
            if (this.m_MergeCompletelyToThisSet)
            {
                // After a merge into this fiche, the other auteur has been merged away, so the
                // selection is dropped.
                this.m_OtherIdAuteur = null;
                this.SignalFicheChanged(new AuteurChangedExtraInfo() { Change = AuteurChangedExtraInfo.ChangeType.CompareMergedFully });
            }
            else if (this.m_MergeCompletelyToOtherSet)
            {
                // The target id is copied into the event args before the field is cleared, so
                // listeners still learn which auteur received the merge.
                var ac = new AuteurChangedExtraInfo() { Change = AuteurChangedExtraInfo.ChangeType.CompareMergedFullyToOther, IdAuteur = this.m_OtherIdAuteur };
                this.m_OtherIdAuteur = null;
                this.SignalFicheChanged(ac);
            }
            else
            {
                this.SignalFicheChanged(new AuteurChangedExtraInfo() { Change = AuteurChangedExtraInfo.ChangeType.CompareMerge });
            }
        }

        public void MyReload()
        {
            // Reload may refresh the synthese in place without calling the ThisSynthese setter, so
            // the property change is raised explicitly for bindings.
            this.ThisSynthese.Reload();
            this.OnPropertyChanged("ThisSynthese");

            if (this.m_OtherIdAuteur != null)
            {
                // Reuses or builds the view model for the other auteur from an auteur-typed entity
                // reference made from the stored id.
                var otherAuteurViewModel = AuteurViewModel.FindOrCreate(new EntiteReference(Constants.Global.TypeEntite.IdAuteur, m_OtherIdAuteur.Value));

                this.OtherSynthese = new AuteurSyntheseViewModel(otherAuteurViewModel);

                // The service builds the merge from both ids: this auteur first, then the other.
                // Its id lists and data dictionaries feed the four fill calls below.
                using (var service = ServiceFactory.CreateService<IAuteurDomainService>())
                    this.m_AuteurMerge = service.Proxy.GetAuteurMerge(this.ThisSynthese.Content.Data.EntiteReferenceLibelle.EntiteReference.Id, (int)this.m_OtherIdAuteur);

                this.FillEnregistrementsList(this.ThisEnregistrementList, this.m_AuteurMerge.ThisIdsEnregistrement);
                this.FillEnregistrementsList(this.OtherEnregistrementList, this.m_AuteurMerge.OtherIdsEnregistrement);
                this.FillOeuvresList(this.ThisOeuvreList, this.m_AuteurMerge.ThisIdsOeuvre);
                this.FillOeuvresList(this.OtherOeuvreList, this.m_AuteurMerge.OtherIdsOeuvre);

                this.CanMerge = this.m_AuteurMerge._CanMerge;
                this.CannotMerge = !this.CanMerge;
                this.MergeErrorList = this.TranslateMergeConflicts(this.m_AuteurMerge._MergeErrors);
                this.MergeWarningList = this.TranslateMergeConflicts(this.m_AuteurMerge._MergeWarnings);

                Ready = true;
            }
            else
            {
                this.MergeErrorList = CollectionUtils.EmptyReadOnlyList<string>();
                this.MergeWarningList = CollectionUtils.EmptyReadOnlyList<string>();
                this.CanMerge = false;
                this.CannotMerge = false;

                Ready = false;
            }
        }

        /// <summary>
        /// Rebuilds dst from ids, looking up each id's row data in the merge's enregistrement
        /// dictionary. Rows are sorted by title, then by id to break ties, and their Index is
        /// renumbered from 0. For example, ids {7, 3} titled "B" and "A" give id 3 Index 0 and id 7
        /// Index 1.
        /// </summary>
        private void FillEnregistrementsList(IList<EnregistrementLineViewModel> dst, ICollection<int> ids)
        {
            IEnumerable<EnregistrementLineViewModel> orderedKnowns =
                ids.Select(id => new EnregistrementLineViewModel(-1, null, this.m_AuteurMerge._EnregistrementListDataDict[id]))
                    .OrderBy(elvm => elvm.Content.Titre)
                    .ThenBy(elvm => elvm.Content.EntiteReference.Id);

            // The query above is lazy and reads only ids and the merge, not dst, so clearing dst
            // before enumerating it is harmless.
            dst.Clear();
            int index = 0;
            foreach (var elvm in orderedKnowns)
            {
                elvm.Index = index++;
                dst.Add(elvm);
            }
        }

        /// <summary>
        /// Same build, sort and renumber steps as FillEnregistrementsList, but for oeuvres, using
        /// the merge's oeuvre dictionary.
        /// </summary>
        private void FillOeuvresList(IList<OeuvreLineViewModel> dst, ICollection<int> ids)
        {
            IEnumerable<OeuvreLineViewModel> orderedKnowns =
                ids.Select(id => new OeuvreLineViewModel(-1, null, this.m_AuteurMerge._OeuvreListDataDict[id]))
                    .OrderBy(elvm => elvm.Content.Titre)
                    .ThenBy(elvm => elvm.Content.EntiteReference.Id);

            dst.Clear();
            int index = 0;
            foreach (var elvm in orderedKnowns)
            {
                elvm.Index = index++;
                dst.Add(elvm);
            }
        }

        /// <summary>
        /// Maps each conflict code to its display label through MergeConflict.GetLibelle, keeping
        /// the server's order.
        /// </summary>
        private List<string> TranslateMergeConflicts(IList<byte> mergeConflicts)
        {
            return mergeConflicts.Select(id => Constants.Auteur.MergeConflict.GetLibelle(id)).ToList();
        }

        /// <summary>
        /// Resets the screen to its no-comparison state, including the full-merge flags that
        /// MyReload leaves untouched. m_OtherIdAuteur and m_AuteurMerge are kept.
        /// </summary>
        public void Clear()
        {
            this.OtherSynthese = null;

            this.ThisEnregistrementList.Clear();
            this.ThisOeuvreList.Clear();
            this.OtherEnregistrementList.Clear();
            this.OtherOeuvreList.Clear();

            this.CanMerge = false;
            this.CannotMerge = false;
            this.MergeCompletelySet = false;
            this.MergeCompletelyToThisSet = false;
            this.MergeCompletelyToOtherSet = false;

            Ready = false;
        }


        private void PickOtherAuteur()
        {
            // The search starts from this auteur's nominal form, so likely duplicates come first.
            var auteurQuery = new AuteurQuery();
            auteurQuery.ElementForme = ThisSynthese.Content.Data.FormeNominaleAutorite;
            var queryViewModel = new SimpleMultiCategorieQueryViewModel(auteurQuery);

            var apvm = new AuteurPickerViewModel(null, queryViewModel, true);
            apvm.List.OpenLink += OpenLinkCommand.PopupSynthese;

            // A null dialog result counts as a cancel, through GetValueOrDefault.
            if (apvm.ExecuteDialog("AuteurPicker", "DialogWindow", "Rechercher un auteur", null, null).GetValueOrDefault())
            {
                var auteurListData = apvm.List.CheckedListData;
                // Choosing nothing, or this same auteur, clears the other id. MyReload then drops
                // into its not-ready branch instead of comparing the auteur with itself.
                this.m_OtherIdAuteur = auteurListData != null && auteurListData.EntiteReference.Id != this.m_ThisSynthese.Content.Data.EntiteReferenceLibelle.EntiteReference.Id
                    ? auteurListData.EntiteReference.Id
                    : null;
                this.MyReload();
            }
        }

        private void EditOtherAuteur()
        {
            // Does nothing until both an other id and its synthese exist, which needs a successful
            // pick and reload.
            if (this.m_OtherIdAuteur == null || this.m_OtherSynthese == null)
                return;

            GlobalCommands.CreateEntityFicheCommand.Execute(m_OtherSynthese.Content.Data.EntiteReferenceLibelle.EntiteReference);
        }

        private void MoveOeuvreToOther()
        {
            // ToList takes a snapshot first. Removing items from ThisOeuvreList while enumerating
            // the live Where query would throw InvalidOperationException.
            var selectedOeuvres = this.ThisOeuvreList.Where(elvm => elvm.IsChecked).ToList();
            foreach (var oeuvre in selectedOeuvres)
            {
                this.ThisOeuvreList.Remove(oeuvre);
                // Unchecking stops the moved line from counting as selected on its new side.
                // Otherwise CanMoveOeuvreToThis would enable moving it straight back. Moved lines
                // are appended without renumbering Index.
                oeuvre.IsChecked = false;
                this.OtherOeuvreList.Add(oeuvre);
                this.OnPropertyChanged("ThisOeuvreList");
                this.OnPropertyChanged("OtherOeuvreList");
            }
        }

        private bool CanMoveOeuvreToOther()
        {
            // Moving requires merge conflicts to allow it, no full merge already done, and at
            // least one checked oeuvre on the source side.
            return this.CanMerge && !this.MergeCompletelySet && this.ThisOeuvreList.Any(elvm => elvm.IsChecked);
        }

        private void MoveOeuvreToThis()
        {
            // Mirror of MoveOeuvreToOther: snapshot, remove, uncheck, append to the opposite list.
            var selectedOeuvres = this.OtherOeuvreList.Where(elvm => elvm.IsChecked).ToList();
            foreach (var oeuvre in selectedOeuvres)
            {
                this.OtherOeuvreList.Remove(oeuvre);
                oeuvre.IsChecked = false;
                this.ThisOeuvreList.Add(oeuvre);
                this.OnPropertyChanged("ThisOeuvreList");
                this.OnPropertyChanged("OtherOeuvreList");
            }
        }

        private bool CanMoveOeuvreToThis()
        {
            return this.CanMerge && !this.MergeCompletelySet && this.OtherOeuvreList.Any(elvm => elvm.IsChecked);
        }

        private void MergeCompletelyToThis()
        {
            var message = "Vous allez fusionner la fiche de droite vers celle de gauche.";

            // Any answer other than Yes leaves the lists and flags unchanged.
            if (UIVisualizerService.ShowQuestion(MessageBoxReply.YesNo, message, "Fusion") != MessageBoxReply.Yes)
                return;

            string traceFile = "Auteur/Comparer-Fusionner/Fusionner(To This)";
            // Missing TraceLog or TraceLogPath settings fall back to empty strings rather than
            // null.
            var traceIt = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        ConfigurationManager.AppSettings["TraceLogPath"] ?? "",
                        traceFile);
            traceIt.BeginTrace();

            // Every right-hand line is moved onto the left-hand lists, which then hold the
            // combined content that MySave sends.
            foreach (EnregistrementLineViewModel elvm in this.OtherEnregistrementList)
                this.ThisEnregistrementList.Add(elvm);
            this.OtherEnregistrementList.Clear();

            
            foreach (OeuvreLineViewModel elvm in this.OtherOeuvreList)
                this.ThisOeuvreList.Add(elvm);
            this.OtherOeuvreList.Clear();

            // Must be set before MySave, because MySave reads this field to fill the merge and to
            // choose the FicheChanged change type. MergeCompletelySet then disables every move and
            // merge command.
            this.MergeCompletelyToThisSet = true;
            this.MergeCompletelySet = true;
            this.MySave(); 

            traceIt.EndTrace();
        }

        private void MergeCompletelyToOther()
        {
            var message = "Vous allez fusionner la fiche de gauche vers celle de droite.";

            if (UIVisualizerService.ShowQuestion(MessageBoxReply.YesNo, message, "Fusion") != MessageBoxReply.Yes)
                return;

            string traceFile = "Auteur/Comparer-Fusionner/Fusionner(To Other)";
            var traceIt = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        ConfigurationManager.AppSettings["TraceLogPath"] ?? "",
                        traceFile);
            traceIt.BeginTrace();

            // Runs the global fiche command on the other auteur's entity reference before the
            // left-hand lines are moved across.
            GlobalCommands.CreateEntityFicheCommand.Execute(m_OtherSynthese.Content.Data.EntiteReferenceLibelle.EntiteReference);
            foreach (EnregistrementLineViewModel elvm in this.ThisEnregistrementList)
                this.OtherEnregistrementList.Add(elvm);
            this.ThisEnregistrementList.Clear();

            foreach (OeuvreLineViewModel elvm in this.ThisOeuvreList)
                this.OtherOeuvreList.Add(elvm);
            this.ThisOeuvreList.Clear();

            // As in MergeCompletelyToThis, the flags are set before MySave reads them. MySave then
            // reports CompareMergedFullyToOther with the other auteur's id.
            this.MergeCompletelyToOtherSet = true;
            this.MergeCompletelySet = true;
            this.MySave();

            traceIt.EndTrace();
        }

        private bool CanMergeCompletely()
        {
            // Shared by both full-merge commands. Only one full merge is allowed per loaded
            // comparison, and only when the server reported that merging is possible.
            return this.CanMerge && !this.MergeCompletelySet;
        }
    }
}
