/*
 * Edits a TitreDetails as an ordered list of SingleTitreViewModel items, where index 0 is the main
 * title and every later item is a parallel title. Reset builds the items from the data, and
 * List_CollectionChanged writes the list order back after each change, so adding, deleting or
 * reordering decides which title is main. BeginEdit and CancelEdit snapshot and restore the whole
 * TitreDetails, then rebuild the items.
 */
#region Usings

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreDetails;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Utility.ViewModels;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class TitreDetailsViewModel : RankedListViewModel<TitreDetailsViewModel.ItemViewModel>, IEditableObject
    {
        internal TitreDetails m_TitreDetails;

        public string LibelleComplet
        {
            get { return m_TitreDetails.TitreNorme(); }
        }

        private readonly TitreDetails m_TitreDetailsBackup = new TitreDetails();
        public TitreDetailsViewModel(TitreDetails titreDetails)
        {
            m_TitreDetails = titreDetails;
            AutoWidthViewModel = new AutoWidthViewModel();
            PropertyChanged += TitreDetailsViewModel_PropertyChanged;
            Reset();
            // Attached only after Reset has filled the list, so the initial build does not write
            // the list back into m_TitreDetails.
            List.CollectionChanged += List_CollectionChanged;
        }

        private void TitreDetailsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AutoWidthViewModel.TriggerAutoWidth();
        }

        public override bool CanAdd
        {
            get { return true; }
        }

        protected override void Add()
        {
            var singleTitre = new SingleTitreViewModel(new SingleTitre());
            // GetValueOrDefault treats a null dialog result as a refusal; only a confirmed title
            // is appended, at the end, where it becomes a parallel title whenever a main title
            // exists.
            if (EditDialogViewModel.ExecuteDialog("SingleTitreEdit", singleTitre, "Ajouter un titre parallèle", null, null, true).GetValueOrDefault())
                List.Add(new ItemViewModel(this, singleTitre));
        }

        protected override bool CanEdit(ItemViewModel item)
        {
            return true;
        }

        protected override void Edit(ItemViewModel item)
        {

            var complement = List.IndexOf(item) == 0 ? "" : " parallèle";
            // The dialog edits the item's SingleTitre in place, so no list rebuild is needed, only
            // the change signal and the LibelleComplet refresh.
            if (EditDialogViewModel.ExecuteDialog("SingleTitreEdit", item.Content, "Edition d'un titre" + complement, null, null, true).GetValueOrDefault())
            {
                SignalChanged();
                OnPropertyChanged("LibelleComplet");
            }
        }

        protected override bool CanDelete(ItemViewModel item)
        {
            // With one item left, deletion is refused, so a delete can never remove the last
            // remaining title.
            return List.Count > 1;
        }

        public void BeginEdit()
        {
            m_TitreDetails.CopyTo(m_TitreDetailsBackup);
        }

        public void CancelEdit()
        {
            m_TitreDetailsBackup.CopyTo(m_TitreDetails);
            Reset();
        }

        public void EndEdit()
        {
        }

        public AutoWidthViewModel AutoWidthViewModel { get; private set; }

        private void Reset()
        {
            // Copied first because, once the handler is attached (after CancelEdit), adding the
            // first item below fires List_CollectionChanged, which clears TitresParalleles;
            // without the copy the loop would see an empty collection.
            var titresParalleles = m_TitreDetails.TitresParalleles.ToList();
            List.Clear();
            List.Add(new ItemViewModel(this, new SingleTitreViewModel(m_TitreDetails.Titre)));
            foreach (var t in titresParalleles)
                List.Add(new ItemViewModel(this, new SingleTitreViewModel(t)));
        }

        private void List_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The empty list seen right after Clear in Reset is ignored so Titre is not
            // overwritten. Example: items [A, B, C] give Titre = A and TitresParalleles = [B, C].
            if (List.Count == 0)
                return;
            m_TitreDetails.Titre = List[0].Content.m_SingleTitre;
            m_TitreDetails.TitresParalleles.Clear();
            for (int i = 1; i < List.Count; i++)
                m_TitreDetails.TitresParalleles.Add(List[i].Content.m_SingleTitre);
            OnPropertyChanged("LibelleComplet");
        }

        public class ItemViewModel : RankedListItemViewModel<TitreDetailsViewModel, SingleTitreViewModel>
        {
            public string TypeTitre
            {
                // The label comes from the current position, so it changes when the item moves to
                // or away from index 0.
                get { return ParentViewModel.List.IndexOf(this) == 0 ? "Titre" : "Titre parallèle"; }
            }

            public override void OnMoveabilityChanged()
            {
                base.OnMoveabilityChanged();
                OnPropertyChanged("TypeTitre"); 
            }

            public ItemViewModel(TitreDetailsViewModel parentViewModel, SingleTitreViewModel singleTitreViewModel) : base(parentViewModel, singleTitreViewModel)
            {
            }

        }
    }
}
