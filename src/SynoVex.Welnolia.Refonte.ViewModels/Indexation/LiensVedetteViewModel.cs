/*
 * Manages the ordered list of vedettes for an entity, each shown through a VedetteEditViewModel
 * and backed by the Vedettes list. Reload binds Vedettes and builds the items without changing
 * that list. After that, the ModelAdd, ModelSwap and ModelDelete overrides apply each list change
 * to Vedettes by index, so both stay in the same order. Add and Edit open an edit dialog and
 * record a change only when it returns true. Reload must run before Add or Edit, which both read
 * Vedettes.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.Indexation
{
    public class LiensVedetteViewModel : RankedListViewModel<LiensVedetteViewModel.ItemViewModel>
    {
        private int m_NbrMaxLiens;

        public event EventHandler ContentChanged = delegate { };

        /// <summary>
        /// Liste des <see cref="VedetteData"/> des <see cref="ItemViewModel"/> de cette liste.
        /// </summary>
        public IList<VedetteData> Vedettes { get; set; }

        public OpenFichesDialogueViewModel OpenFichesDialogue { get; private set; }
        public AutoWidthViewModel AutoWidthViewModel { get; private set; }

        public LiensVedetteViewModel(EntiteReference entiteReference, int nbrMaxLiens)
        {
            this.m_NbrMaxLiens = nbrMaxLiens;

            // Only enregistrement entities get an OpenFichesDialogue; for other entity types it is
            // null.
            if (entiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdEnregistrement)
                this.OpenFichesDialogue = new OpenFichesDialogueViewModel(entiteReference.Id, Constants.Systeme.TypeControleAction.FdCMatiere);
            this.AutoWidthViewModel = new AutoWidthViewModel();
        }

        protected override bool CanEdit(ItemViewModel item)
        {
            return true;
        }

        protected override void Edit(ItemViewModel item)
        {
            // The editor receives the matières of every vedette in the list, the edited one
            // included, flattened into one sequence.
            item.Content.SetExistingMatiereList(this.Vedettes.SelectMany(v => v.Matieres));
            var result = EditDialogViewModel.ExecuteDialog("VedetteEdit", item.Content, "Edition de la vedette matiere", 1000, -1);
            // A null or false result means the dialog was cancelled, and nothing is signalled.
            if (result != null && (bool)result)
            {
                SignalChanged();
                ContentChanged(this, null);
                this.AutoWidthViewModel.TriggerAutoWidth();
            }
        }

        public override bool CanAdd
        {
            get
            {
                return this.List.Count < m_NbrMaxLiens;
            }
        }

        protected override void Add()
        {
            // The new item is built around a null vedette and joins the list only if the dialog is
            // confirmed; on cancel it is discarded.
            ItemViewModel itemViewModel = new ItemViewModel(this, new VedetteEditViewModel(null, AutoWidthViewModel));
            itemViewModel.Content.SetExistingMatiereList(this.Vedettes.SelectMany(v => v.Matieres));
            var result = EditDialogViewModel.ExecuteDialog("VedetteEdit", itemViewModel.Content, "Nouvelle vedette matière", 1000, -1);
            if (result != null && (bool)result)
            {
                Add(itemViewModel);
                SignalChanged();
                ContentChanged(this, null);
                this.AutoWidthViewModel.TriggerAutoWidth();
            }
        }

        protected override void ModelAdd(ItemViewModel item)
        {
            // Appends the item's VedetteData so that Vedettes keeps the order of the shown items.
            this.Vedettes.Add(item.Content.Model);
        }

        protected override void ModelSwap(int index1, int index2)
        {
            // Swaps the same two positions in Vedettes; for example, indexes 0 and 2 exchange the
            // first and third vedettes.
            var temp = this.Vedettes[index1];
            this.Vedettes[index1] = this.Vedettes[index2];
            this.Vedettes[index2] = temp;
            ContentChanged(this, null);
        }

        protected override void ModelDelete(int index)
        {
            this.Vedettes.RemoveAt(index);
            ContentChanged(this, null);
        }

        public void Reload(IList<VedetteData> vedettes)
        {
            this.Vedettes = vedettes;
            this.List.Clear();
            foreach (VedetteData vedette in this.Vedettes)
            {
                // AddToListOnly is used because each vedette is already in Vedettes.
                this.AddToListOnly(new ItemViewModel(this, new VedetteEditViewModel(vedette, AutoWidthViewModel)));
            }
            this.AutoWidthViewModel.TriggerAutoWidth();
        }

        public class ItemViewModel : RankedListItemViewModel<LiensVedetteViewModel, VedetteEditViewModel>
        {
            public ItemViewModel(LiensVedetteViewModel parentViewModel, VedetteEditViewModel item)
                : base(parentViewModel, item)
            {

            }
        }
    }
}
