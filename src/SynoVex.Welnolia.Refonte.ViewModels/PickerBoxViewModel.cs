/*
 * Backs a search field that works in one of two modes held in a PickerParameter: free text, or a
 * set of ids picked in a dialog and shown as a summary. The abstract base owns the mode switch,
 * the commands, and a Text property that shows either the typed text or the summary. Subclasses
 * supply how the picker opens and how ids are summarised. PickerBoxViewModel<T> calls a
 * caller-supplied action that works on the parameter, then rebuilds the summary from its ids with
 * their count as a prefix.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public abstract class PickerBoxViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Shared with the caller; mode, text and ids are read and written directly on it, so
        /// changes are visible to anyone holding the same parameter.
        /// </summary>
        protected readonly PickerParameter m_Parameter;
        private ICommand m_ToggleModeCommand;
        private ICommand m_OpenPickerCommand;
        private string m_PickerSummary;

        #endregion

        #region Constructor

        public PickerBoxViewModel(PickerParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");
            
            m_Parameter = parameter;
        }

        #endregion

        #region Public Properties

        public bool UseIds
        {
            get { return m_Parameter.UseIds; }
            set
            {
                if (value != m_Parameter.UseIds)
                {
                    m_Parameter.UseIds = value;
                    // Text is raised as well because its getter switches between the typed text
                    // and the summary depending on the mode.
                    OnPropertyChanged("UseIds");
                    OnPropertyChanged("UseText");
                    OnPropertyChanged("Text");
                }
            }
        }

        public bool UseText
        {
            get { return !UseIds; }
        }

        public string PickerSummary
        {
            get { return m_PickerSummary; }
        }

        public string Text
        {
            get { return UseText ? m_Parameter.Text : PickerSummary; }
            set
            {
                // Always writes the typed text, even in id mode, where the getter shows the
                // summary instead.
                if (value != m_Parameter.Text)
                {
                    m_Parameter.Text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        public abstract bool HasValue { get; }

        #endregion

        #region Private Methods

        private void ToggleMode()
        {
            UseIds = !UseIds;
        }

        protected void SetPickerSummary(string pickerSummary)
        {
            // Null or empty becomes "Aucune sélection", so PickerSummary is never empty after the
            // first call.
            if (string.IsNullOrEmpty(pickerSummary))
                pickerSummary = "Aucune sélection";

            if (pickerSummary != m_PickerSummary)
            {
                m_PickerSummary = pickerSummary;

                OnPropertyChanged("PickerSummary");

                // Text depends on the summary only in id mode, so it is raised only then.
                if (UseIds)
                    OnPropertyChanged("Text");
            }
        }

        protected abstract string InternalOpenPicker();

        private void OpenPicker()
        {
            SetPickerSummary(InternalOpenPicker());
        }

        #endregion

        #region Commands

        public ICommand ToggleModeCommand
        {
            get { return m_ToggleModeCommand ?? (m_ToggleModeCommand = new DelegateCommand(ToggleMode)); }
        }

        public ICommand OpenPickerCommand
        {
            get
            {
                // Opening the picker is enabled only in id mode.
                return m_OpenPickerCommand ??
                       (m_OpenPickerCommand = new DelegateCommand(OpenPicker, () => UseIds));
            }
        }

        #endregion
    }

    public class PickerBoxViewModel<T> : PickerBoxViewModel
    { 
        #region Constructor

        private readonly Action<PickerParameter<T>> m_OpenPicker;
        private readonly Func<ICollection<T>, string> m_Summarize;
        
        public PickerBoxViewModel(PickerParameter<T> parameter, Action<PickerParameter<T>> openPicker, Func<ICollection<T>, string> summarize)
            : base(parameter)
        {
            if (openPicker == null)
                throw new ArgumentNullException("openPicker");

            if (summarize == null)
                throw new ArgumentNullException("summarize");

            m_OpenPicker = openPicker;
            m_Summarize = summarize;

            // The initial summary comes straight from the summarize function, without the count
            // prefix that GetPickerSummary adds.
            SetPickerSummary(m_Summarize(parameter.Ids));
        }

        #endregion

        #region Private Methods

        private PickerParameter<T> Parameter { get { return (PickerParameter<T>)m_Parameter; } }

        protected override string InternalOpenPicker()
        {
            // The summary is recomputed from Parameter.Ids after the action returns, so only
            // changes made to that collection show up in it.
            m_OpenPicker(Parameter);

            return GetPickerSummary();
        }

        private string GetPickerSummary()
        {
            var summary = m_Summarize(Parameter.Ids);

            // The count is added only to a non-empty summary of a non-empty set; for example, 3
            // ids summarised as "A, B, C" give "(3) A, B, C".
            if (!string.IsNullOrEmpty(summary) && Parameter.Ids.Count > 0)
                summary = string.Format("({0}) {1}", Parameter.Ids.Count, summary);

            return summary;
        }

        #endregion

        public void Clear()
        {
            // Leaves an empty id set, null text, the "Aucune sélection" summary and text mode.
            Parameter.Ids.Clear();
            Text = null;
            SetPickerSummary(null);
            UseIds = false;
        }

        public void CopyFrom(PickerParameter<T> other)
        {
            // The ids are copied first, so the summary is built from the copied set before the
            // text and the mode change.
            CollectionUtils.AssignTo(other.Ids, Parameter.Ids);
            SetPickerSummary(GetPickerSummary());
            Text = other.Text;
            UseIds = other.UseIds;
        }


        public override bool HasValue
        {
            // In id mode a value means at least one id; in text mode it means text that is not
            // null, empty or whitespace.
            get { return Parameter.UseIds ? Parameter.Ids.Count > 0 : !string.IsNullOrWhiteSpace(Parameter.Text); }
        }
    }
}
