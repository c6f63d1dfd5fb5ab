/*
 * Keeps a ranked list of appellations, each wrapped in an AppellationViewModel, and writes adds,
 * swaps and deletes back to the given IList<Appellation>. The type-libelle and nationality lists
 * are read once from InstanceData and passed to every AppellationViewModel made here, both in the
 * constructor and in Add. Validation on "List" needs exactly one current appellation (one with no
 * end date), then reports the first error found among the items. Delete is refused while only one
 * item remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using System.ComponentModel;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class AppellationListViewModel : RankedListViewModel<AppellationListViewModel.ItemViewModel>, IDataErrorInfo
    {
        readonly IList<Appellation> m_AppellationList;
        readonly bool m_ForMarque;

        readonly IList<IdLibelle<byte>> m_TypeLibelleList;
        /// <summary>
        /// The locality list is filled from the nationality list of the shared global data.
        /// </summary>
        readonly IList<IdLibelle<int>> m_LocalitePaysList;

        public string Error
        {
            get
            {
                // Error is just the "List" check, the only column the indexer handles.
                return this["List"];
            }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "List")
                {
                    // An appellation is current when its DateFin text is empty; for example two
                    // with no end date give 2, which reaches the default message.
                    int appellationCourante = List.Count(ivm => ivm.Content.DateFin.Text.Length == 0);
                    switch (appellationCourante)
                    {
                        case 0: return "Une appellation courante (sans date de fin) est obligatoire";
                        default: return "Seulement une appellation courante (sans date de fin) est acceptable";
                        // Item errors are only looked at when exactly one appellation is current;
                        // the first non-null item error is returned, or null if all items are
                        // valid.
                        case 1:
                            foreach (var ivm in List)
                            {
                                string error = ivm.Content.Error;
                                if (error != null)
                                {
                                    return error;
                                }
                            }
                            return null;
                    }
                }

                // Any column name other than "List" throws.
                throw new NotImplementedException();
            }
        }

        public AppellationListViewModel(IList<Appellation> appellationList, bool forMarque)
        {
            m_AppellationList = appellationList;
            // forMarque is passed to every AppellationViewModel and decides the starting
            // FormeNormee of a new libelle in Add.
            m_ForMarque = forMarque;

            InstanceData instanceData = InstanceData.Instance;
            
            m_TypeLibelleList = instanceData.Societe.TypeLibelleList;
            m_LocalitePaysList = instanceData.Global.NationaliteList;
            
            foreach (Appellation appellation in appellationList)
            {
                AppellationViewModel appellationViewModel = new AppellationViewModel(
                    appellation, m_TypeLibelleList, m_LocalitePaysList, m_ForMarque);
                
                ItemViewModel ivm = new ItemViewModel(this, appellationViewModel);
                AddToListOnly(ivm);
            }
        }

        #region IRankedListViewModel

        public override bool CanAdd
        {
            get
            {
                return true;
            }
        }

        protected override void Add()
        {
            // A new appellation starts with one libelle of type id 1, an empty long form and
            // locality 0; FormeNormee is an empty string for a marque and null otherwise.
            AppellationViewModel appellationViewModel = new AppellationViewModel(
                new Appellation
                {
                    LibelleList = 
                    {
                        new Libelle
                        {
                            IdTypeLibelle = 1,
                            FormeLongue = string.Empty,
                            FormeNormee = m_ForMarque ? string.Empty : null,
                            IdLocalitePays = default(int)
                        }
                    }
                },
                m_TypeLibelleList,
                m_LocalitePaysList,
                m_ForMarque);

            bool? result = EditDialogViewModel.ExecuteDialog("SocieteAppellation", appellationViewModel, "Ajouter une appellation");
            // Only a confirmed dialog adds the item; otherwise the new appellation is dropped and
            // neither list changes.
            if (result == true)
            {
                ItemViewModel ivm = new ItemViewModel(this, appellationViewModel);
                Add(ivm);
            }
        }

        protected override bool CanEdit(ItemViewModel item)
        {
            return true;
        }

        protected override void Edit(ItemViewModel item)
        {
            // The dialog edits the item's own AppellationViewModel; only a confirmed result calls
            // SignalChanged.
            AppellationViewModel selectedAppellationViewModel = item.Content;
            bool? result = EditDialogViewModel.ExecuteDialog(
                "SocieteAppellation", selectedAppellationViewModel, "Editer une appellation");

            if (result == true)
            {
                this.SignalChanged();
            }
        }

        protected override bool CanDelete(ItemViewModel item)
        {
            // Delete is allowed only while more than one item exists, for example 2 items allow it
            // and 1 does not, so deleting never empties the list.
            return this.List.Count > 1;
        }

        protected override void ModelAdd(ItemViewModel item)
        {
            // The model list receives the Appellation wrapped by the view model, not the view
            // model.
            m_AppellationList.Add(item.Content.AppellationModel);
        }

        protected override void ModelSwap(int index1, int index2)
        {
            // Positions are exchanged in place so the model list keeps the same order as the
            // items.
            var appellation1 = m_AppellationList[index1];

            m_AppellationList[index1] = m_AppellationList[index2];
            m_AppellationList[index2] = appellation1;
        }

        protected override void ModelDelete(int index)
        {
            m_AppellationList.RemoveAt(index);
        }

        #endregion

        public class ItemViewModel : RankedListItemViewModel<AppellationListViewModel, AppellationViewModel>
        {
            public ItemViewModel(AppellationListViewModel parentViewModel, AppellationViewModel appellationViewModel)
                : base(parentViewModel, appellationViewModel)
            {
            }
        }
    }
}
