/*
 * Presents an ordered, editable list of organising collectivities over a model list that it holds
 * by reference and changes in place. Add, move up, move down, edit and delete each first call the
 * previewUpdate delegate and do nothing when it returns false. Add and Edit open the collectivity
 * picker. Its result is either an existing authority record or an ex nihilo form view model, and
 * it is copied onto a CollectiviteOrganisatriceModel2. The ModelAdd, ModelSwap and ModelDelete
 * overrides apply the same change to the wrapped list, keeping it in step with the displayed
 * items.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.LiaisonTitreForme;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using static SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.LiaisonTitreFormeModel2;
using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.TitreForme
{
    public class CollectiviteOrganisatriceListViewModel : RankedListViewModel<CollectiviteOrganisatriceListViewModel.ItemViewModel>
    {
        public class ItemViewModel : RankedListItemViewModel<CollectiviteOrganisatriceListViewModel, CollectiviteOrganisatriceModel2>
        {
            public ItemViewModel(CollectiviteOrganisatriceListViewModel parentViewModel, CollectiviteOrganisatriceModel2 collectiviteOrganisatriceModel2)
                : base(parentViewModel, collectiviteOrganisatriceModel2)
            {
            }
        }

        #region Private

        private IList<CollectiviteOrganisatriceModel2> m_CollectiviteOrganisatriceModel2List;
        /// <summary>
        /// Called before each change and once per action; returning false cancels the action.
        /// </summary>
        private Func<bool> m_PreviewUpdate;

        #endregion

        public CollectiviteOrganisatriceListViewModel(IList<CollectiviteOrganisatriceModel2> collectiviteOrganisatriceModel2List, Func<bool> previewUpdate)
        {
            this.m_CollectiviteOrganisatriceModel2List = collectiviteOrganisatriceModel2List;
            m_PreviewUpdate = previewUpdate;
            // InitList runs right away, so the model list passed in must not be null.
            InitList();
        }

        public override bool CanAdd
        {
            get
            {
                return true;
            }
        }

        protected override void Add()
        {
            if (m_PreviewUpdate())
            {
                Tuple<AuteurListData, FormeCollectiviteViewModel> pickerResult = CollectivitePickerOrExNihiloEditViewModel.RunCreateDialog(null);

                // A cancelled picker returns null, and nothing is created or added.
                if (pickerResult == null)
                {
                    return;
                }

                // A blank model built with DummyModelMapper. It is only wrapped and added once the
                // picker result has been copied onto it.
                var newCollectiviteOrganisatriceModel2 = new CollectiviteOrganisatriceModel2(new CollectiviteOrganisatrice(), DummyModelMapper.Instance);

                // An inconsistent picker result throws InvalidOperationException inside the
                // helper, so the Add below is not reached and the list is left untouched.
                if (!HandleCollectivitePickerResult(newCollectiviteOrganisatriceModel2, pickerResult))
                {
                    return;
                }

                Add(new ItemViewModel(this, newCollectiviteOrganisatriceModel2));
            }
        }

        public override void MoveUp(ItemViewModel item)
        {
            if (m_PreviewUpdate())
            {
                base.MoveUp(item);
            }
        }

        public override void MoveDown(ItemViewModel item)
        {
            if (m_PreviewUpdate())
            {
                base.MoveDown(item);
            }
        }


        protected override bool CanEdit(ItemViewModel item)
        {
            return true;
        }

        protected override void Edit(ItemViewModel item)
        {
            if (m_PreviewUpdate())
            {
                // The current form is passed in for editing. When the item has no form view model
                // yet, a new one over empty CollectiviteFormeData is supplied.
                Tuple<AuteurListData, FormeCollectiviteViewModel> pickerResult = CollectivitePickerOrExNihiloEditViewModel.RunEditDialog(
                    item.Content.FormeNormeeCollectivite,
                    item.Content.FormeCollectiviteViewModel ?? new FormeCollectiviteViewModel(new CollectiviteFormeData(), null),
                    null);

                // A null (cancelled) result makes the helper return false and leaves the item
                // unchanged; the return value is not needed here.
                HandleCollectivitePickerResult(item.Content, pickerResult);
            }
        }

        protected override bool CanDelete(ItemViewModel item)
        {
            return true;
        }

        protected override void Delete(ItemViewModel item)
        {
            if (m_PreviewUpdate())
            {
                base.Delete(item);
            }
        }

        protected override void ModelAdd(ItemViewModel item)
        {
            m_CollectiviteOrganisatriceModel2List.Add(item.Content);
        }

        protected override void ModelSwap(int index1, int index2)
        {
            // Plain swap of the two model entries at the same indices as the swapped display
            // items.
            var swap = m_CollectiviteOrganisatriceModel2List[index1];
            m_CollectiviteOrganisatriceModel2List[index1] = m_CollectiviteOrganisatriceModel2List[index2];
            m_CollectiviteOrganisatriceModel2List[index2] = swap;
        }

        protected override void ModelDelete(int index)
        {
            m_CollectiviteOrganisatriceModel2List.RemoveAt(index);
        }

        private void InitList()
        {
            // Rebuilds from scratch. AddToListOnly is used because the models are already in the
            // wrapped list.
            base.List.Clear();
            foreach (var item in m_CollectiviteOrganisatriceModel2List)
            {
                AddToListOnly(new ItemViewModel(this, item));
            }
        }

        private static bool HandleCollectivitePickerResult(
            CollectiviteOrganisatriceModel2 collectiviteOrganisatriceModel2,
            Tuple<AuteurListData, FormeCollectiviteViewModel> pickerResult)
        {
            // Null means the dialog was cancelled, and the caller gets false.
            if (pickerResult == null)
            {
                return false;
            }

            HandleCollectivitePickerResult(collectiviteOrganisatriceModel2, pickerResult.Item1, pickerResult.Item2);
            return true;
        }

        private static void HandleCollectivitePickerResult(
            CollectiviteOrganisatriceModel2 collectiviteOrganisatriceModel2,
            AuteurListData auteurListData,
            FormeCollectiviteViewModel formeCollectiviteAccueilViewModel)
        {
            // Exactly one of the two inputs must be set: either an authority record or an ex
            // nihilo form. Both set or neither set throws.
            if (auteurListData != null)
            {
                if (formeCollectiviteAccueilViewModel != null)
                {
                    throw new InvalidOperationException();
                }

                // The authority must have a non-zero id and at least one form, because the names
                // are copied from its first form.
                if (auteurListData.IdCollectivite == 0 || auteurListData.FormeAutorite.Count == 0)
                {
                    throw new InvalidOperationException();
                }

                // Example: picking an authority with IdCollectivite 42 and forms A then B sets
                // IdCollectivite to 42 and takes the normée and nominale names from A. Any ex
                // nihilo form is dropped.
                collectiviteOrganisatriceModel2.FormeCollectiviteViewModel = null;
                collectiviteOrganisatriceModel2.IdCollectivite = auteurListData.IdCollectivite;
                collectiviteOrganisatriceModel2.FormeNormeeCollectivite = auteurListData.FormeAutorite[0].FormeNormee;
                collectiviteOrganisatriceModel2.FormeNominaleCollectivite = auteurListData.FormeAutorite[0].FormeNominale;
            }
            else if (formeCollectiviteAccueilViewModel != null)
            {
                collectiviteOrganisatriceModel2.FormeCollectiviteViewModel = formeCollectiviteAccueilViewModel;
                // An ex nihilo collectivity has no id, so IdCollectivite is cleared; the normée
                // and nominale names keep their previous values.
                collectiviteOrganisatriceModel2.IdCollectivite = null;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
    }
}
