/*
 * Manages the ordered list of lexique keyword links for an entity, backed by a plain list of ids
 * that the item view models share. Reload binds that list and builds one item per id. Add, Edit
 * and Delete then change the ids and the shown items together, raise ContentChanged and refresh
 * column widths. Reload must run before Add, Edit or Delete, because the id list is unset until
 * then.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;
using System.Collections.Generic;
using System;

namespace SynoVex.Welnolia.Refonte.ViewModels.Indexation
{
    public class LiensLexiqueViewModel : RankedListViewModel<LienLexiqueViewModel>
    {
        public event EventHandler ContentChanged = delegate { };

        private IList<int> m_Model;
        private int m_NbrMaxLiens;        

        public OpenFichesDialogueViewModel OpenFichesDialogue { get; private set; }
        public AutoWidthViewModel AutoWidthViewModel { get; private set; }

        public LiensLexiqueViewModel(EntiteReference entiteReference, int nbrMaxLiens)
        {
            this.m_NbrMaxLiens = nbrMaxLiens;

            // The link for opening fiche dialogs exists only for enregistrement entities; for
            // other entity types OpenFichesDialogue stays null.
            if (entiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdEnregistrement)
                this.OpenFichesDialogue = new OpenFichesDialogueViewModel(entiteReference.Id, Constants.Systeme.TypeControleAction.FdCLexique);
            this.AutoWidthViewModel = new AutoWidthViewModel();
        }

        public override bool CanAdd
        {
            get
            {
                // The comparison is strict: with a maximum of 3, adding stops once three links
                // exist, and a maximum of 0 blocks adding entirely.
                return this.List.Count < m_NbrMaxLiens;
            }
        }

        protected override void Add()
        {
            LexiquePickerViewModel viewModel = new LexiquePickerViewModel(null, false, null, true);

            if (viewModel.ExecuteDialog("LexiquePicker", "ExtendibleDialogWindow", "Nouveau mot clé", height: -1) ?? false)
            {
                List<int> ids = new List<int>();
                viewModel.CollectChecked(ids);

                foreach (int id in ids)
                {
                    // Checked ids are taken in order until the cap is reached. With a maximum of
                    // 5, 3 existing links and 4 new ids checked, only the first two are added. Ids
                    // already linked are skipped, and ContentChanged fires once for each id
                    // actually added.
                    if (this.List.Count >= this.m_NbrMaxLiens)
                    {
                        break;
                    }
                    else if (!this.m_Model.Contains(id))
                    {
                        this.m_Model.Add(id);
                        this.Add(new LienLexiqueViewModel(this, this.m_Model, id));
                        ContentChanged(this, null);
                    }
                }
                this.AutoWidthViewModel.TriggerAutoWidth();
            }
        }

        protected override bool CanEdit(LienLexiqueViewModel item)
        {
            return true;
        }

        protected override void Edit(LienLexiqueViewModel item)
        {
            var viewModel = new LexiquePickerViewModel(item.Id);

            if (viewModel.ExecuteDialog("LexiquePicker", "ExtendibleDialogWindow", "Edition d'un mot clé", height: -1) ?? false)
            {
                // Picking an id that is already in the list, including the item's own id, changes
                // nothing.
                if (!m_Model.Contains(viewModel.CheckedItem.Value))
                {
                    // The index is read before item.Id changes, because afterwards the old id is
                    // no longer in the list.
                    int index = this.m_Model.IndexOf(item.Id);
                    item.Id = viewModel.CheckedItem.Value;

                    if (index != -1)
                    {
                        this.m_Model[index] = item.Id;
                    }
                    SignalChanged();
                    ContentChanged(this, null);
                    this.AutoWidthViewModel.TriggerAutoWidth();
                }
            }
        }

        protected override void Delete(LienLexiqueViewModel item)
        {
            base.Delete(item);
            // Ids are kept unique, so Remove drops exactly this item's id.
            this.m_Model.Remove(item.Id);
            ContentChanged(this, null);
            this.AutoWidthViewModel.TriggerAutoWidth();
        }

        public void Reload(IList<int> model)
        {
            this.m_Model = model;
            this.List.Clear();

            foreach (int id in model)
            {
                this.Add(new LienLexiqueViewModel(this, model, id));
            }
            this.AutoWidthViewModel.TriggerAutoWidth();
        }
    }
}
