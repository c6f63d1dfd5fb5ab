/*
 * Base for entity pickers. Subclasses supply the search, the reset and the current selection, and
 * the base wraps Search and Reinit in lazily created commands for the view. IsSearching is a
 * bindable flag that the base never sets itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public abstract class EntityPickerViewModel
        : ViewModelBase
    {
        private Boolean m_IsSearching;

        public Boolean IsSearching
        {
            get
            {
                return m_IsSearching;
            }
            set
            {
                // Compares through the getter and raises only on an actual change.
                if (value != this.IsSearching)
                {
                    m_IsSearching = value;
                    OnPropertyChanged(() => IsSearching);
                }
            }
        }

        private ICommand m_SearchCommand;

        public ICommand SearchCommand
        {
            get
            {
                // Created once on first read so that bindings share one instance. Neither this
                // command nor ReinitCommand has a can-execute check.
                if (m_SearchCommand == null)
                    m_SearchCommand = new DelegateCommand(Search);
                return m_SearchCommand;
            }
        }

        private ICommand m_ReinitCommand;

        public ICommand ReinitCommand
        {
            get
            {
                if (m_ReinitCommand == null)
                    m_ReinitCommand = new DelegateCommand(Reinit);
                return m_ReinitCommand;
            }
        }

        protected abstract void Search();

        protected abstract void Reinit();

        /// <summary>
        /// Returns the entities picked here. EntityPickerTabbedViewModel.GetSelected forwards to
        /// this method on the selected tab's picker.
        /// </summary>
        public abstract IEnumerable<EntiteReferenceLibelle> GetSelected();
    }
}
