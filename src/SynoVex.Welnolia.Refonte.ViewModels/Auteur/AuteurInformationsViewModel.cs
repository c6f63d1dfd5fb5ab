/*
 * Edits an author's information sheet: the biographical note plus two editable lists, distinctions
 * and literary prizes. Reload fetches an AuteurInformation through IAuteurDomainService and wraps
 * each list item in a nested view model that reads and writes that item object directly. Save
 * copies the wrapped items back into the same AuteurInformation and sends it through
 * UpdateAuteurInformation. Row property changes and list additions or removals both mark the sheet
 * changed and set a per-list flag, which decides whether save rebuilds that list. Row validation
 * errors are surfaced through the parent's IDataErrorInfo members, so one invalid row makes the
 * whole sheet report an error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    /// <summary>
    /// ViewModel associé à la page auteurInformationsAuteurEditor.xaml (éditeur d'informations)
    /// </summary>
    public class AuteurInformationsViewModel : FichePartEditViewModelBase
    {
        #region DistinctionViewModel (public class)

        /// <summary>
        /// ViewModel d'une Distinction
        /// </summary>
        public class DistinctionViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
        {
            #region private members

            /// <summary>
            /// ViewModel contenant
            /// </summary>
            private AuteurInformationsViewModel m_ParentViewModel;

            /// <summary>
            /// Model (lens direct)
            /// </summary>
            public AuteurDistinction Model;

            /// <summary>
            /// Snapshot taken by BeginEdit and written back by CancelEdit; EndEdit keeps the
            /// current values and leaves the snapshot unused.
            /// </summary>
            private string m_Nom;
            private short? m_IdDistinctionHonorifique;

            #endregion private members

            #region ctor

            /// <summary>
            /// Wraps the given model, or a new empty AuteurDistinction when null, which is what
            /// AddDistinction passes for a fresh row. The parent is kept only to expose its shared
            /// delete command.
            /// </summary>
            public DistinctionViewModel(AuteurInformationsViewModel parentViewModel, AuteurDistinction model)
            {
                m_ParentViewModel = parentViewModel;
                Model = model ?? new AuteurDistinction();
            }

            #endregion ctor

            #region properties
            public String Nom
            {
                get
                {
                    return Model.Nom;
                }
                set
                {
                    // Null is stored as an empty string, so an unset name has a single value.
                    var v = value ?? string.Empty;
                    if (v != Model.Nom)
                    {
                        Model.Nom = v;
                        OnPropertyChanged("Nom");
                    }
                }
            }
            /// <summary>
            /// Setting this also raises Nom because the Nom validation depends on this selection,
            /// so a bound name field re-validates when the list choice changes.
            /// </summary>
            public short? IdDistinctionHonorifique
            {
                get
                {
                    return Model.IdDistinctionHonorifique;
                }
                set
                {
                    var v = value;
                    if (v != Model.IdDistinctionHonorifique)
                    {
                        Model.IdDistinctionHonorifique = v;
                        OnPropertyChanged("IdDistinctionHonorifique");
                        OnPropertyChanged("Nom");
                    }
                }
            }
            #endregion properties

            #region commands / delegates

            /// <summary>
            /// Commande pour la suppression de cette Distinction
            /// </summary>
            public ICommand DeleteCommand
            {
                // Every row returns the parent's single command; the row to remove arrives as the
                // command parameter, typed DistinctionViewModel.
                get
                {
                    return m_ParentViewModel.DeleteDistinctionCommand;
                }
            }
            #region listes de références

            public IList<IdLibelle<Int16>> /*de DataContracts*/ /*déjà en <Int16>*/ DistinctionHonorifiqueList
            {
                // Shared reference list from InstanceData, returned as is, without the blank first
                // entry that the prize rows add to their own list.
                get { return InstanceData.Instance.Auteur.DistinctionHonorifiqueList; }
            }
            #endregion listes de références
            #endregion commands / delegates

            #region IEditableObject Members

            /// <summary>
            /// Captures the current values so that CancelEdit can restore them; nothing is written,
            /// so no PropertyChanged is raised here.
            /// </summary>
            public void BeginEdit()
            {
                this.m_Nom = this.Nom;
                this.m_IdDistinctionHonorifique = this.IdDistinctionHonorifique;
            }

            public void CancelEdit()
            {
                // Restoring goes through the setters, so any value that differs raises
                // PropertyChanged and therefore marks the parent's distinctions changed.
                this.Nom = this.m_Nom;
                this.IdDistinctionHonorifique = this.m_IdDistinctionHonorifique;
            }

            public void EndEdit()
            {
            }

            #endregion IEditableObject Members

            #region IDataErrorInfo Members

            /// <summary>
            /// Agrège les erreurs de toutes les propriétés connues
            /// </summary>
            public string Error { get { return this["Nom"]; } }

            /// <summary>
            /// Retourne l'erreur de validation pour une propriété de cet objet
            /// </summary>
            /// <param name="columnName">Le nom de la propriété pour laquelle une validation est requise</param>
            /// <returns>Message d'erreur de validation ou chaîne vide</returns>
            public string this[string columnName]
            {
                get
                {
                    // A free name and a list selection are mutually exclusive: Nom "Prix X" with
                    // IdDistinctionHonorifique 3 returns the message, while an empty Nom or a null
                    // selection returns empty. Only Nom has a rule; every other column yields an
                    // empty string.
                    if(columnName == "Nom")
                        if(!string.IsNullOrEmpty(Nom) && IdDistinctionHonorifique != null)
                            return "Un nom ne peut être introduit en même temps qu'une sélection dans la liste";

                    return string.Empty;
                }
            }

            #endregion
        }
        #endregion DistinctionViewModel (public class)

        #region PrixLitteraireViewModel (public class)

        /// <summary>
        /// ViewModel d'un PrixLitteraire
        /// </summary>
        public class PrixLitteraireViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
        {
            #region private members

            /// <summary>
            /// ViewModel contenant
            /// </summary>
            private AuteurInformationsViewModel m_ParentViewModel;

            /// <summary>
            /// Model (lens direct)
            /// </summary>
            public AuteurPrixLitteraire Model;

            /// <summary>
            /// Snapshot fields filled by BeginEdit and written back by CancelEdit, one per editable
            /// property.
            /// </summary>
            private short? m_IdPrixLitteraire;
            private Byte m_IdPrixLitteraireCode;
            private String m_Nom;
            private string m_DateAttribution;
            private int m_IdPays;
            private List<IdLibelle<short>> m_MyPrixLitteraireList;      // Utilisé pour ajouter "" en première position des prix litteraires

            #endregion private members

            #region ctor

            /// <summary>
            /// Builds a per-row copy of the global prize list with a leading blank entry whose id
            /// is -1, so the list can show no prize; the IdPrixLitteraire setter turns that -1 back
            /// into null.
            /// </summary>
            public PrixLitteraireViewModel(AuteurInformationsViewModel parentViewModel, AuteurPrixLitteraire model)
            {
                m_ParentViewModel = parentViewModel;
                Model = model ?? new AuteurPrixLitteraire();
                m_MyPrixLitteraireList = new List<IdLibelle<short>>();
                m_MyPrixLitteraireList.Add(new IdLibelle<short>(-1, ""));
                m_MyPrixLitteraireList.AddRange(InstanceData.Instance.Global.PrixLitteraireList);      // Ajout à "" de la liste des prix littéraires
            }

            #endregion ctor

            #region properties
            public short? IdPrixLitteraire
            {
                get
                {
                    return Model.IdPrixLitteraire;
                }
                set
                {
                    var v = value;
                    // Example: choosing the blank entry gives -1, stored as null; if the model
                    // held 5, it becomes null and both IdPrixLitteraire and Nom are raised.
                    if (v == -1) v = null;

                    if (v != Model.IdPrixLitteraire)
                    {
                        Model.IdPrixLitteraire = v;
                        OnPropertyChanged("IdPrixLitteraire");
                        // Nom is raised because its validation depends on whether a prize is
                        // selected.
                        OnPropertyChanged("Nom");
                    }
                }
            }
            public Byte IdPrixLitteraireCode
            {
                get
                {
                    return Model.IdPrixLitteraireCode;
                }
                set
                {
                    var v = value;
                    if (v != Model.IdPrixLitteraireCode)
                    {
                        Model.IdPrixLitteraireCode = v;
                        OnPropertyChanged("IdPrixLitteraireCode");
                    }
                }
            }
            public String Nom
            {
                get
                {
                    return Model.Nom;
                }
                set
                {
                    // Null becomes an empty string, so clearing the field and never filling it
                    // compare equal.
                    var v = value ?? string.Empty;
                    if (v != Model.Nom)
                    {
                        Model.Nom = v;
                        OnPropertyChanged("Nom");
                    }
                }
            }
            public string DateAttribution
            {
                get
                {
                    return Model.DateAttribution;
                }
                set
                {
                    // No null-to-empty mapping here, unlike Nom; null and empty both pass
                    // validation.
                    string v = value;
                    if (v != Model.DateAttribution)
                    {
                        Model.DateAttribution = v;
                        OnPropertyChanged("DateAttribution");
                    }
                }
            }
            public int IdPays
            {
                get
                {
                    return Model.IdPays;
                }
                set
                {
                    var v = value;
                    if (v != Model.IdPays)
                    {
                        Model.IdPays = v;
                        OnPropertyChanged("IdPays");
                    }
                }
            }
            #endregion properties

            #region commands / delegates

            #region listes de références

            public IList<IdLibelle<Int16>> /*de DataContracts*/ /*déjà en <Int16>*/ PrixLitteraireList
            {
                // Per-instance list built in the constructor, not the shared InstanceData list, so
                // the blank entry never reaches InstanceData.
                get { return m_MyPrixLitteraireList; }
            }

            public IList<IdLibelle<Byte>> /*de DataContracts*/ /*déjà en <Byte>*/ PrixLitteraireCodeList
            {
                get { return InstanceData.Instance.Global.PrixLitteraireCodeList; }
            }

            public IList<IdLibelle<Int32>> NationaliteList
            {
                get { return InstanceData.Instance.Global.NationaliteList; }
            }
            #endregion listes de références

            /// <summary>
            /// Commande pour la suppression de ce PrixLitteraire
            /// </summary>
            public ICommand DeleteCommand
            {
                get
                {
                    return m_ParentViewModel.DeletePrixLitteraireCommand;
                }
            }
            #endregion commands / delegates

            #region IEditableObject Members

            /// <summary>
            /// The parent calls this both when loading existing prizes and when adding a new one,
            /// so each row holds a snapshot before the user edits it.
            /// </summary>
            public void BeginEdit()
            {
                this.m_IdPrixLitteraire = this.IdPrixLitteraire;
                this.m_IdPrixLitteraireCode = this.IdPrixLitteraireCode;
                this.m_Nom = this.Nom;
                this.m_DateAttribution = this.DateAttribution;
                this.m_IdPays = this.IdPays;
            }

            public void CancelEdit()
            {
                // Restores through the setters, so differing values raise PropertyChanged and mark
                // the parent's prize list changed while the row is still subscribed.
                this.IdPrixLitteraire = this.m_IdPrixLitteraire;
                this.IdPrixLitteraireCode = this.m_IdPrixLitteraireCode;
                this.Nom = this.m_Nom;
                this.DateAttribution = this.m_DateAttribution;
                this.IdPays = this.m_IdPays;
            }

            public void EndEdit()
            {
            }

            #endregion IEditableObject Members

            #region IDataErrorInfo Members

            /// <summary>
            /// Agrège les erreurs de toutes les propriétés connues
            /// </summary>
            public string Error
            {
                get
                {
                    var sb = new StringBuilder();

                    // Combines the Nom and DateAttribution messages through AppendLineIf into one
                    // text for the parent.
                    sb.AppendLineIf(this["Nom"]);
                    sb.AppendLineIf(this["DateAttribution"]);

                    return sb.ToString();
                }
            }


            /// <summary>
            /// Retourne l'erreur de validation pour une propriété de cet objet
            /// </summary>
            /// <param name="columnName">Le nom de la propriété pour laquelle une validation est requise</param>
            /// <returns>Message d'erreur de validation ou chaîne vide</returns>
            public string this[string columnName]
            {
                get
                {
                    // Same exclusivity rule as for distinctions: a typed name and a selected prize
                    // cannot both be set.
                    if(columnName == "Nom")
                        if(!string.IsNullOrEmpty(Nom) && IdPrixLitteraire != null)
                            return "Un nom ne peut être introduit en même temps qu'une sélection dans la liste";

                    int num;
                    // The date is kept as text but must parse as an int: "1998" passes, "1998-05"
                    // fails TryParse and returns the message; an empty value is allowed.
                    if (columnName == "DateAttribution" && !string.IsNullOrEmpty(DateAttribution) && !int.TryParse(DateAttribution, out num))
                        return "Valeur date incorrecte";
                    return string.Empty;
                }
            }

            #endregion
        }
        #endregion PrixLitteraireViewModel (public class)

        #region private members

        /// <summary>
        /// Id of the author whose information is loaded and saved.
        /// </summary>
        private int m_IdAuteur;
        /// <summary>
        /// Loaded by ReloadImplementation and sent back by SaveImplementation; the item objects in
        /// its two lists are the same ones the row view models edit.
        /// </summary>
        private AuteurInformation m_Model;

        /// <summary>
        /// Set by any row or list change; only when set does save rebuild the matching list in
        /// m_Model from the rows. Both are reset at the end of a reload.
        /// </summary>
        private bool m_IsDistinctionsChanged;
        private bool m_IsPrixLitterairesChanged;

        private ObservableCollection<DistinctionViewModel> m_Distinctions;    // Utilisé pour ajouter les content plus facilement
        private ObservableCollection<PrixLitteraireViewModel> m_PrixLitteraires;   // Utilisé pour ajouter les content plus facilement

        #endregion private members

        #region ctor

        /// <summary>
        /// The collections and their handlers are created before Reload, since loading fills these
        /// collections.
        /// </summary>
        public AuteurInformationsViewModel(int idAuteur)
        {
            m_IdAuteur = idAuteur;
            m_Distinctions = new ObservableCollection<DistinctionViewModel>();
            m_Distinctions.CollectionChanged += Distinctions_CollectionChanged;
            m_PrixLitteraires = new ObservableCollection<PrixLitteraireViewModel>();
            m_PrixLitteraires.CollectionChanged += PrixLitteraires_CollectionChanged;
            Reload();
        }
        #endregion ctor

        #region properties
        public String NoteBiographique
        {
            get
            {
                return m_Model.NoteBiographique;
            }
            set
            {
                var v = value ?? string.Empty;
                if (v != m_Model.NoteBiographique)
                {
                    m_Model.NoteBiographique = v;
                    OnPropertyChanged("NoteBiographique");
                    // IsChanged is set directly here; the two lists set it through their event
                    // handlers.
                    IsChanged = true;
                }
            }
        }
        #endregion properties

        #region commands / delegates

        #region AddDistinctionCommand

        public ICommand AddDistinctionCommand
        {
            get { if (m_AddDistinctionCommand == null) m_AddDistinctionCommand = new DelegateCommand(AddDistinction); return m_AddDistinctionCommand; }
        }

        private ICommand m_AddDistinctionCommand;

        /// <summary>
        /// The new row starts with an empty model; adding it raises CollectionChanged, which marks
        /// the distinctions changed.
        /// </summary>
        private void AddDistinction()
        {
            var distinction = new DistinctionViewModel(this, null);
            distinction.PropertyChanged += Distinctions_PropertyChanged;
            m_Distinctions.Add(distinction);
        }
        #endregion AddDistinctionCommand

        #region DeleteDistinctionCommand

        public ICommand DeleteDistinctionCommand
        {
            get { if (m_DeleteDistinctionCommand == null) m_DeleteDistinctionCommand = new DelegateCommand<DistinctionViewModel>(DeleteDistinction); return m_DeleteDistinctionCommand; }
        }

        private ICommand m_DeleteDistinctionCommand;

        /// <summary>
        /// Unsubscribes first so the removed row no longer reports changes; the removal itself
        /// raises CollectionChanged and sets the flag.
        /// </summary>
        private void DeleteDistinction(DistinctionViewModel item)
        {
            item.PropertyChanged -= Distinctions_PropertyChanged;
            m_Distinctions.Remove(item);
        }
        #endregion DeleteDistinctionCommand

        #region AddPrixLitteraireCommand

        // Les prix littéraires doivent etre en mode IsEditable
        public ICommand DeletePrixLitteraireCommand
        {
            get { if (m_DeletePrixLitteraireCommand == null) m_DeletePrixLitteraireCommand = new DelegateCommand<PrixLitteraireViewModel>(DeletePrixLitteraire); return m_DeletePrixLitteraireCommand; }
        }

        private ICommand m_DeletePrixLitteraireCommand;

        /// <summary>
        /// Unlike distinctions, a new prize gets a BeginEdit snapshot right away, so a later delete
        /// through CancelEdit restores its empty starting values.
        /// </summary>
        private void AddPrixLitteraire()
        {
            var prix = new PrixLitteraireViewModel(this, null);
            prix.PropertyChanged += PrixLitteraireViewModel_PropertyChanged;
            prix.BeginEdit();
            m_PrixLitteraires.Add(prix);
        }
        #endregion AddPrixLitteraireCommand

        #region DeletePrixLitteraireCommand

        public ICommand AddPrixLitteraireCommand
        {
            get { if (m_AddPrixLitteraireCommand == null) m_AddPrixLitteraireCommand = new DelegateCommand(AddPrixLitteraire); return m_AddPrixLitteraireCommand; }
        }

        private ICommand m_AddPrixLitteraireCommand;

        private void DeletePrixLitteraire(PrixLitteraireViewModel item)
        {
            // CancelEdit writes the BeginEdit snapshot back into the row's model before the row
            // leaves the list; removal then raises CollectionChanged.
            item.CancelEdit();
            m_PrixLitteraires.Remove(item);
        }
        #endregion DeletePrixLitteraireCommand

        #region liste de distinctions et de prix littéraires

        /// <summary>
        /// Any property change in a row re-raises Distinctions so bound validation re-reads the
        /// list errors, and marks the list for rebuild on save.
        /// </summary>
        private void Distinctions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("Distinctions");
            this.IsChanged = true;
            this.m_IsDistinctionsChanged = true;
        }
        private void Distinctions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("Distinctions");
            this.IsChanged = true;
            this.m_IsDistinctionsChanged = true;
        }

        /// <summary>
        /// Same role as for distinctions: refreshes PrixLitteraires validation and marks that list
        /// for rebuild.
        /// </summary>
        private void PrixLitteraireViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("PrixLitteraires");
            this.IsChanged = true;
            this.m_IsPrixLitterairesChanged = true;
        }
        private void PrixLitteraires_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("PrixLitteraires");
            this.IsChanged = true;
            this.m_IsPrixLitterairesChanged = true;
        }

        #endregion liste de distinctions et de prix littéraires

        #endregion commands / delegates

        #region Reload

        protected override bool ReloadImplementation()
        {
            // One service proxy per call, disposed by the using block once the data has been
            // fetched.
            using (var holder = ServiceFactory.CreateService<IAuteurDomainService>())
            {
                m_Model = holder.Proxy.GetAuteurInformation(m_IdAuteur);
            }

            // Old rows are unsubscribed so discarded view models no longer push changes into this
            // one.
            foreach (var item in m_Distinctions)
            {
                item.PropertyChanged -= Distinctions_PropertyChanged;
            }

            // Clear raises CollectionChanged, which sets the changed flags; these flags are
            // reset once the lists have been rebuilt.
            m_Distinctions.Clear();


            foreach (var item in m_PrixLitteraires)
            {
                item.PropertyChanged -= PrixLitteraireViewModel_PropertyChanged;
            }

            m_PrixLitteraires.Clear();


            // A null list from the service leaves the rows empty rather than failing the load.
            if (m_Model.DistinctionsObtenues != null)
            {
                foreach (var item in m_Model.DistinctionsObtenues)
                {
                    var distinctionVM = new DistinctionViewModel(this, item);
                    distinctionVM.PropertyChanged += Distinctions_PropertyChanged;
                    m_Distinctions.Add(distinctionVM);
                }
            }

            if (m_Model.PrixLitterairesObtenus != null)
            {
                foreach (var item in m_Model.PrixLitterairesObtenus)
                {
                    var prixLitteraireVM = new PrixLitteraireViewModel(this, item);
                    // The snapshot is taken before subscribing; BeginEdit only reads values, so it
                    // raises nothing in either order.
                    prixLitteraireVM.BeginEdit();
                    prixLitteraireVM.PropertyChanged += PrixLitteraireViewModel_PropertyChanged;
                    m_PrixLitteraires.Add(prixLitteraireVM);
                }
            }
            m_IsDistinctionsChanged = false;
            m_IsPrixLitterairesChanged = false;
            // Notifies all three bound members so the view re-reads the note and both lists after
            // a reload.
            OnPropertyChanged("NoteBiographique");
            OnPropertyChanged("Distinctions");
            OnPropertyChanged("PrixLitteraires");
            return true;
        }

        protected override void ClearImplementation()
        {
        }

        #endregion Reload

        #region Save

        protected override EventArgs SaveImplementation()
        {
            // Field edits already live in the shared item objects; rebuilding carries added and
            // removed rows into m_Model, in the order shown.
            if (m_IsDistinctionsChanged)
            {
                m_Model.DistinctionsObtenues.Clear();
                foreach (var distinctionVM in m_Distinctions)
                {
                    m_Model.DistinctionsObtenues.Add(distinctionVM.Model);
                }
            }
            if (m_IsPrixLitterairesChanged)
            {
                m_Model.PrixLitterairesObtenus.Clear();
                foreach (var prixLitteraireVM in m_PrixLitteraires)
                {
                    m_Model.PrixLitterairesObtenus.Add(prixLitteraireVM.Model);
                }
            }
            // The whole AuteurInformation, note included, is sent in one call.
            using (var holder = ServiceFactory.CreateService<IAuteurDomainService>())
            {
                holder.Proxy.UpdateAuteurInformation(m_Model);
            }
            // Tells the caller which part of the author changed, here the information sheet.
            return new AuteurChangedExtraInfo
            {
                Change = AuteurChangedExtraInfo.ChangeType.Information
            };
        }
        #endregion Save

        #region listes de références

        /// <summary>
        /// Liste des distinctions obtenues
        /// </summary>
        public IList<DistinctionViewModel> Distinctions
        {
            get { return m_Distinctions; }
        }

        /// <summary>
        /// Liste des prix littéraires
        /// </summary>
        public IList<PrixLitteraireViewModel> PrixLitteraires
        {
            get { return m_PrixLitteraires; }
        }
        #endregion listes de références

        #region IDataErrorInfo Members

        /// <summary>
        /// Agrège les erreurs de toutes les propriétés connues
        /// </summary>
        public override string Error
        {
            get
            {
                var sb = new StringBuilder();

                // Lists the first prize error, then the first distinction error, each on its own
                // line; the result is empty when both lists are valid.
                string error = this["PrixLitteraires"];
                if (!string.IsNullOrEmpty(error))
                    sb.AppendLine(error);

                error = this["Distinctions"];
                if (!string.IsNullOrEmpty(error))
                    sb.AppendLine(error);

                return sb.ToString();
            }
        }
        /// <summary>
        /// Retourne l'erreur de validation pour une propriété de cet objet
        /// </summary>
        /// <param name="columnName">Le nom de la propriété pour laquelle une validation est requise</param>
        /// <returns>Message d'erreur de validation ou chaîne vide</returns>
        public override string this[string columnName]
        {
            get
            {
                // Returns the Error of the first row that has one; errors of later rows are not
                // reported until that row is valid.
                if (columnName == "PrixLitteraires")
                    foreach (var prixLitteraire in PrixLitteraires)
                    {
                        if (!string.IsNullOrEmpty(prixLitteraire.Error))
                            return prixLitteraire.Error;
                    }
                if (columnName == "Distinctions")
                    foreach (var distinction in Distinctions)
                    {
                        if (!string.IsNullOrEmpty(distinction.Error))
                            return distinction.Error;
                    }

                // Any other column name, including NoteBiographique, has no rule and yields an
                // empty string.
                return string.Empty;
            }
        }

        #endregion
    }
}
