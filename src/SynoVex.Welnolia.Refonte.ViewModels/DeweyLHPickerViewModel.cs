/*
 * Wraps each entry of the global DeweyLH list as a picker item and registers its label with the
 * string finder for searching. Items without a parent become the root list, and the initial
 * checked ids are applied through a map keyed by id.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class DeweyLHPickerViewModel : CommonHierarchicalPickerViewModel<short>
    {
        private class DeweyLHItemViewModel : ItemViewModel
        {
            private readonly IdCodeLibelle<short> m_IdCodeLibelle;

            public DeweyLHItemViewModel(IdCodeLibelle<short> idCodeLibelle)
                : base(true)
            {
                m_IdCodeLibelle = idCodeLibelle;
            }

            public override string Libelle
            {
                // The display text is the code, one space, then the label, so code 12 with label X
                // shows as "12 X".
                get { return string.Format("{0} {1}", m_IdCodeLibelle.Code, m_IdCodeLibelle.Libelle); }
            }

            public override short Id
            {
                get { return m_IdCodeLibelle.Id; }
            }

            public override int CompareTo(ItemViewModel other)
            {
                // Items are ordered by code alone; other must be a DeweyLHItemViewModel or the
                // cast throws.
                return m_IdCodeLibelle.Code.CompareTo(((DeweyLHItemViewModel)other).m_IdCodeLibelle.Code);
            }
        }

        public DeweyLHPickerViewModel(bool isSingleChecked, ICollection<short> @checked, bool allowNoSelection)
            : base(isSingleChecked, allowNoSelection)
        {
            int count = InstanceData.Instance.Indexation.DeweyLHList.Count;
            var root = new List<ItemViewModel>(count);
            IDictionary<short, ItemViewModel> itemMap = new Dictionary<short, ItemViewModel>(count);
            foreach (IdCodeLibelle<short> item in InstanceData.Instance.Indexation.DeweyLHList)
            {
                var itemViewModel = new DeweyLHItemViewModel(item);
                m_StringFinder.AddLabel(itemViewModel.Libelle, itemViewModel);

                // Items reporting no parent form the top level of the tree.
                if (itemViewModel.Parent == null)
                {
                    root.Add(itemViewModel);
                }
                // Dictionary.Add throws if two list entries share an id, so ids must be unique in
                // DeweyLHList.
                itemMap.Add(itemViewModel.Id, itemViewModel);
            }
            SetChecked(itemMap, @checked);
            m_StringFinder.PostInitialization();
            m_Root = root;
        }
    }
}
