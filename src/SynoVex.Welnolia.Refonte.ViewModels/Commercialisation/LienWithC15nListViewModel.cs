/*
 * Shows a ranked, editable list of links to commercial entities. Each LienWithC15nViewModel in a
 * list owned by the caller is wrapped in an ItemViewModel. The caller's list is kept in step by
 * ModelAdd, ModelSwap and ModelDelete, which apply adds, reorders and removals to it by index.
 * Adding a link takes the user through two dialogs: first picking the commercialisation, then
 * editing the link's attributes. Any property change on the list asks the auto-width helper to
 * recompute.
 */
using System.Collections.Generic;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Commercialisation
{
    public class LienWithC15nListViewModel : RankedListViewModel<LienWithC15nListViewModel.ItemViewModel>
    {
        readonly EntiteReferenceLibelle m_Commercialisable;
        /// <summary>
        /// This holds the caller's list by reference, so its positions must match the item list for
        /// ModelSwap and ModelDelete to act on the same entry.
        /// </summary>
        readonly IList<LienWithC15nViewModel> m_LienWithC15nViewModelList;
        readonly bool m_ForVelralor;
        /// <summary>
        /// Every ItemViewModel gets this same command, so each row exposes one shared
        /// heritage-editing action.
        /// </summary>
        readonly ICommand m_EditHeritageCommand;


        public class ItemViewModel : RankedListItemViewModel<LienWithC15nListViewModel, LienWithC15nViewModel>
        {
            public ICommand EditHeritageCommand { get; private set; }

            public ItemViewModel(LienWithC15nListViewModel parentViewModel, LienWithC15nViewModel lienWithC15nViewModel)
                : base(parentViewModel, lienWithC15nViewModel)
            {
                EditHeritageCommand = parentViewModel.m_EditHeritageCommand;
            }
        }

        /// <summary>
        /// Constructeur de la liste des liens avec commerciaux
        /// </summary>
        /// <param name="commercialisable">Echelle visée par la liste des liens</param>
        /// <param name="lienWithC15nViewModelList">Liste dans laquelle étudier les liens avec commerciaux</param>
        /// <param name="editHeritageCommand">Commande d'édition des héritages</param>
        public LienWithC15nListViewModel(
            EntiteReferenceLibelle commercialisable, IList<LienWithC15nViewModel> lienWithC15nViewModelList, ICommand editHeritageCommand, bool forVelralor)
        {
            m_Commercialisable = commercialisable;
            m_LienWithC15nViewModelList = lienWithC15nViewModelList;
            m_ForVelralor = forVelralor;
            m_EditHeritageCommand = editHeritageCommand;

            foreach (LienWithC15nViewModel lienWithC15nViewModel in lienWithC15nViewModelList)
            {
                var rankedListItemViewModel = new ItemViewModel(this, lienWithC15nViewModel);
                // The items are built from entries that are already in the model list, so they are
                // added to the view list only and are not appended to the model again.
                AddToListOnly(rankedListItemViewModel);
            }

            AutoWidthViewModel = new AutoWidthViewModel();

            // Any property change on this list asks the AutoWidthViewModel to recompute.
            PropertyChanged += LienWithC15nListViewModel_PropertyChanged;
        }

        void LienWithC15nListViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            AutoWidthViewModel.TriggerAutoWidth();
        }


        public AutoWidthViewModel AutoWidthViewModel { get; private set; }

        public override bool CanAdd
        {
            get { return true; }
        }

        protected override void Add()
        {
            var c15nPickerViewModel = new C15nPickerViewModel(null, true);
            c15nPickerViewModel.List.OpenLink += OpenLinkCommand.PopupSynthese;
            // Any result other than true, including null, ends here before a link is created.
            if (c15nPickerViewModel.ExecuteDialog("C15nPicker", "ExtendibleDialogWindow", "Choix de commercialisation par") != true)
                return;

            var lienWithC15n = new LienWithC15n();
            var lien = lienWithC15n.Lien;

            // Each include and exclude id list starts out empty, so the new link never carries
            // null collections into the attribute editor.
            lien.IdReseauDeVenteInclure = new List<short>(); lien.IdReseauDeVenteExclure = new List<short>();
            lien.IdLocaliteInclure = new List<int>(); lien.IdLocaliteExclure = new List<int>();
            lien.IdProduitInclure = new List<short>(); lien.IdProduitExclure = new List<short>();
            lien.IdSpecialiteInclure = new List<short>(); lien.IdSpecialiteExclure = new List<short>();

            var lienViewModel = new LienViewModel(lien);
            var lienWithC15nViewModel = new LienWithC15nViewModel(lienWithC15n, lienViewModel);

            // The checked picker entries are set as the link's target before the attribute dialog
            // opens. Cancelling that dialog therefore discards both the selection and the new
            // link.
            lienWithC15n.C15n = c15nPickerViewModel.List.CheckedListData;
            
            // The item is added only after this second confirmation; on cancel the newly built
            // objects are simply dropped.
            if (EditDialogViewModel.ExecuteDialog("LienC15n", lienViewModel, "Editer les attributs") != true)
                return;

            var itemViewModel = new ItemViewModel(this, lienWithC15nViewModel);
            Add(itemViewModel);
        }

        protected override bool CanEdit(ItemViewModel itemViewModel)
        {
            return true;
        }

        protected override void Edit(ItemViewModel itemViewModel)
        {
            LienViewModel lienViewModel = itemViewModel.Content.LienC15n;

            // Only a confirmed dialog raises SignalChanged. A cancelled edit leaves the list
            // unsignalled.
            if (EditDialogViewModel.ExecuteDialog("LienC15n", lienViewModel, "Editer les attributs") == true)
                SignalChanged();
        }

        protected override void ModelAdd(ItemViewModel itemViewModel)
        {
            m_LienWithC15nViewModelList.Add(itemViewModel.Content);
        }

        protected override void ModelSwap(int index1, int index2)
        {
            // This swaps the two entries through a temporary. For example, swapping 0 and 2 in
            // [A,B,C] gives [C,B,A].
            LienWithC15nViewModel lienC15n = m_LienWithC15nViewModelList[index1];
            m_LienWithC15nViewModelList[index1] = m_LienWithC15nViewModelList[index2];
            m_LienWithC15nViewModelList[index2] = lienC15n;
        }

        protected override void ModelDelete(int index)
        {
            // Removal is by position, so the index must point to the same entry in the item list
            // and in this model list.
            m_LienWithC15nViewModelList.RemoveAt(index);
        }
    }
}
