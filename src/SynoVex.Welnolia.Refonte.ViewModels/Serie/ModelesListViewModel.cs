/*
 * Shows the models of a series as an editable list, one ModeleBaseViewModel per item of a
 * ModeleBaseData list that the caller supplies and that this class changes in place. Reload
 * rebuilds the wrappers from that list and subscribes to each one, so any change to an item calls
 * SignalChanged on the list. Adding opens a dialog for a model in the selected category. ModelAdd
 * and ModelDelete keep the backing list in step, clear the selection and refresh the category
 * choices. Only categories not yet used by a model are offered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class ModelesListViewModel : RankedListViewModel<ModeleBaseViewModel>, IDataErrorInfo
    {
        /// <summary>
        /// Every category outside the excluded family, labelled as "family - category" and sorted
        /// by that label. It is built once in the constructor and then only filtered, never
        /// rebuilt.
        /// </summary>
        private List<IdLibelle<short>> m_CategorieList;
        private short m_IdCategorieToAdd;

        #region Constructor

        /// <summary>
        /// The caller's own list. ModelAdd and ModelDelete change it directly, so whoever owns it
        /// sees the added and removed models without any copy back.
        /// </summary>
        public IList<ModeleBaseData> Model;

        public ModelesListViewModel(IList<ModeleBaseData> model)
        {
            Model = model;
            Reload();
            // Catégories proposées : toutes sauf celles du matériel d'accompagnement (famille 4)
            m_CategorieList = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.DescriptionPhysique.AllCategorie.List
                .Where(i => i.IdFamille != 4)
                .Select<SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique.Categorie, SynoVex.Welnolia.Refonte.DataContracts.IdLibelle<short>>(
                     i => SynoVex.Welnolia.Refonte.DataContracts.IdLibelle.New<short>(
                     i.Id,
                     string.Format("{0} - {1}",
                         InstanceData.Instance.DescriptionPhysique.Famille.GetLibelle(i.IdFamille),
                         i.Libelle)
                     )
                 )
                 .OrderBy(i => i.Libelle).ToList();
        }

        #endregion

        #region Add

        /// <summary>
        /// Zero means no category is selected. ModelAdd, ModelDelete and Reload reset the selection
        /// to zero, which disables adding again until a new choice is made.
        /// </summary>
        public override bool CanAdd
        {
            get
            {
                return IdCategorieToAdd != 0;
            }
        }

        protected override bool CanEdit(ModeleBaseViewModel item)
        {
            return true;
        }

        protected override void Add()
        {
            // The family is looked up from the selected category, so the new data always gets the
            // family that matches its category.
            var data = ModeleBaseData.CreateModeleData(ClientLayer.InstanceData.Instance.DescriptionPhysique.CategorieToFamilleDictionary[IdCategorieToAdd], IdCategorieToAdd, null);
            var vm = new ModeleBaseViewModel(this, data);
            // A dialog closed without a result gives null, which counts as cancel. Nothing is
            // added unless the result is true.
            bool? ret = vm.ExecuteDialog("Ajout d'un modèle");
            if (ret ?? false)
            {
                Add(vm);
                // Subscribes the same way Reload does, so edits to a newly added model also reach
                // SignalChanged.
                vm.PropertyChanged += Item_PropertyChanged;
            }
        }

        protected override void Edit(ModeleBaseViewModel item)
        {
            bool? ret = item.ExecuteDialog("Edition d'un modèle");
        }
        #endregion

        #region ModelAdd
        /// <summary>
        /// Appends the item's data to the backing list and clears the selection. It then raises
        /// CategorieAllowedList so the category just used disappears from the choices.
        /// </summary>
        protected override void ModelAdd(ModeleBaseViewModel item)
        {
            Model.Add(item.Model);
            IdCategorieToAdd = 0;
            OnPropertyChanged("CategorieAllowedList");
        }
        #endregion

        #region ModelDelete
        /// <summary>
        /// Removes by position, so the wrapper list and Model must stay in the same order. Reload
        /// builds them in that order.
        /// </summary>
        protected override void ModelDelete(int index)
        {
            Model.RemoveAt(index);
            IdCategorieToAdd = 0;
            OnPropertyChanged("CategorieAllowedList");
        }
        #endregion


        /// <summary>
        /// Drops every wrapper and creates one per backing item, in list order.
        /// </summary>
        public void Reload()
        {
            List.Clear();
            foreach (var modele in Model)
            {
                var vm = new ModeleBaseViewModel(this, modele);
                vm.PropertyChanged += Item_PropertyChanged;
                List.Add(vm);

            }
            IdCategorieToAdd = 0;
            OnPropertyChanged("CategorieAllowedList");
        }

        /// <summary>
        /// Recomputed on every read as the full category list minus the categories already used in
        /// Model. For example, a full list of {1, 2, 3} with one model in category 2 gives {1, 3}.
        /// </summary>
        public IList<IdLibelle<short>> CategorieAllowedList
        {
            get
            {
                var currentCategorieList = Model.Select(m => m.IdCategorie).ToList();
                return m_CategorieList.Where(i => !currentCategorieList.Contains(i.Id)).ToList();
            }
        }

        public short IdCategorieToAdd
        {
            get
            {
                return m_IdCategorieToAdd;
            }
            set
            {
                // Raises the change only when the value actually differs, so resetting to zero
                // twice notifies once.
                if (value != m_IdCategorieToAdd)
                {
                    m_IdCategorieToAdd = value;
                    OnPropertyChanged("IdCategorieToAdd");
                }
            }
        }

        #region IDataErrorInfo

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SignalChanged();
        }

        /// <summary>
        /// The list never reports a validation error, so the Modeles column of
        /// SerieModelesViewModel is always valid.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }
        #endregion
    }
}
