/*
 * Tracks the dirty state of an edit form and turns its validation error into the Save button
 * tooltip. When IsChanged actually changes, its setter raises IsChanged and NeedsEditMode. It then
 * always re-reads Error through UpdateErrorAndSaveCommandToolTip, which stores the message in
 * m_SaveCommandToolTip. The SaveCommandToolTip getter appends the keyboard shortcut text to
 * whatever message is stored. Derived classes supply Error and the per-column indexer of
 * IDataErrorInfo.
 */
using System;
using System.ComponentModel;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    /// <summary>
    /// Base-like utilisée pour les VMs d'édition qui ont un autre problème, celui d'entrainer des MAJ sur le Title
    /// de l'Onglet representant chacun des formulaire.
    /// - Autant dans le cadre de la "Propriété" de l'onglet comme dans le cadre de la Tooltip de la Sauvegarde
    /// </summary>
    public abstract class FichePartWithSaveCommandToolTipBase : ViewModelBase, IDataErrorInfo
    {
        private bool m_IsChanged;

        private string m_SaveCommandToolTip;

        public abstract string Error
        {
            get;
        }

        public abstract string this[string columnName] { get; }

        public bool IsChanged
        {
            get
            {
                return this.m_IsChanged;
            }
            set
            {
                if (value != this.m_IsChanged)
                {
                    this.m_IsChanged = value;
                    this.OnPropertyChanged("IsChanged");
                    this.OnPropertyChanged("NeedsEditMode");
                }

                // Runs even when the value is unchanged, so assigning IsChanged again is enough to
                // refresh Error and the tooltip.
                UpdateErrorAndSaveCommandToolTip();
            }
        }
        public bool NeedsEditMode => IsChanged;

        protected virtual void UpdateErrorAndSaveCommandToolTip()
        {
            try
            {
                // Error is announced before it is read, so bound views refresh even when the
                // tooltip text ends up the same.
                OnPropertyChanged("Error");

                var error = Error;
                // An empty error is stored as null, so the getter then shows the shortcut alone.
                SaveCommandToolTip = string.IsNullOrEmpty(error) ? null : error;
            }
            catch (Exception ex)
            {
                // An exception from the Error getter does not escape; its message becomes the
                // tooltip instead.
                SaveCommandToolTip = ex.Message;
            }
        }


        private readonly string KeyboardShortcutInSaveCommandTooltip = "(Ctrl+E)";

        public string SaveCommandToolTip
        {
            get
            {
                if (KeyboardShortcutInSaveCommandTooltip == null)
                {
                    return m_SaveCommandToolTip;
                }
                else
                {
                    // Worked cases: null or blank stored text gives "(Ctrl+E)". "Titre requis  "
                    // is trimmed and gives "Titre requis (Ctrl+E)". A message containing a line
                    // break gets the shortcut on a new last line.
                    if (string.IsNullOrWhiteSpace(m_SaveCommandToolTip))
                    {
                        return KeyboardShortcutInSaveCommandTooltip;
                    }
                    var toolTip = m_SaveCommandToolTip.TrimEnd();
                    if (toolTip.Contains("\n"))
                    {
                        toolTip += "\n";
                    }
                    else
                    {
                        toolTip += " ";
                    }

                    toolTip += KeyboardShortcutInSaveCommandTooltip;
                    return toolTip;
                }
            }
            private set
            {
                // Compares the raw stored text without the shortcut, so notification follows
                // changes to the message only.
                if (value != this.m_SaveCommandToolTip)
                {
                    this.m_SaveCommandToolTip = value;
                    this.OnPropertyChanged("SaveCommandToolTip");
                }
            }
        }

        protected bool IsRealPropertyChange(string propertyName)
        {
            // Returns false for the four names this base class raises itself, so a caller can tell
            // these bookkeeping notifications apart from changes to real data.
            return propertyName != "IsChanged"
                && propertyName != "NeedsEditMode"
                    && propertyName != "Error"
                    && propertyName != "SaveCommandToolTip";
        }

    }
}
