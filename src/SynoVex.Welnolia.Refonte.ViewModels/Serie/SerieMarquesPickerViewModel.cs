/*
 * Wraps each given imprint reference in a checkable item kept in an observable list for binding.
 * The user toggles IsChecked on the items, validation through IDataErrorInfo counts the checked
 * items on each query, and GetModel reads the checked state at the moment it is called, so it
 * reflects only the choices made up to then.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.Search.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Marque;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    /// <summary>
    /// Checklist of imprints from which the user picks at least one to attach as active imprints.
    /// </summary>
    public class SerieMarquesPickerViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Filled once in the constructor; no member here adds or removes entries later, only each
        /// item's checked state changes.
        /// </summary>
        private readonly ObservableCollection<CheckableEntiteReferenceLibelle> m_List;

        public SerieMarquesPickerViewModel(IEnumerable<EntiteReferenceLibelle> marques)
        {
            m_List = new ObservableCollection<CheckableEntiteReferenceLibelle>();
            // Entries keep the input order and all start unchecked, so the picker stays invalid
            // until the user checks one.
            foreach (var marque in marques)
            {
                m_List.Add(new CheckableEntiteReferenceLibelle(marque));
            }
        }

        public ObservableCollection<CheckableEntiteReferenceLibelle> List
        {
            get
            {
                return m_List;
            }
        }

        /// <summary>
        /// Pairs a fixed imprint reference with a checked flag; only the flag changes, and it
        /// notifies bindings only on a real change.
        /// </summary>
        public class CheckableEntiteReferenceLibelle : ViewModelBase
        {
            private readonly EntiteReferenceLibelle m_Content;
            private bool m_IsChecked;

            public CheckableEntiteReferenceLibelle(EntiteReferenceLibelle content)
            {
                this.m_Content = content;
            }

            public EntiteReferenceLibelle Content
            {
                get
                {
                    return m_Content;
                }
            }

            public bool IsChecked
            {
                get
                {
                    return m_IsChecked;
                }
                set
                {
                    if (value != m_IsChecked)
                    {
                        m_IsChecked = value;
                        OnPropertyChanged("IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new result on every call: each checked entry becomes an active link holding
        /// only its imprint, in list order, with dates and co-publisher flag left at their
        /// defaults. For example, three entries with the first and third checked give two actives.
        /// The historical list is always empty.
        /// </summary>
        public SerieMarqueLiaisonsData GetModel()
        {
            return new SerieMarqueLiaisonsData()
            {
                Actives = this.List.Where(item => item.IsChecked).Select(item => 
                    new SerieMarqueLiaisonData()
                    {
                         Marque = item.Content
                    }).ToArray(),
                Historiques = new List<SerieMarqueLiaisonData>()
            };
        }


        /// <summary>
        /// The whole picker is valid only when at least one entry is checked.
        /// </summary>
        public string Error
        {
            get
            {
                return this["List"];
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the List column has a rule; any other column name yields null.
                if (columnName == "List")
                {
                    // Counted on every validation query so it follows the current IsChecked state
                    // without caching.
                    int checkedCount = 0;
                    foreach (CheckableEntiteReferenceLibelle item in this.List)
                    {
                        if (item.IsChecked)
                            checkedCount++;
                    }
                    if (checkedCount == 0)
                        return "Vous devez choisir au moins 1 marque";
                }

                return null;
            }
        }
    }
}
