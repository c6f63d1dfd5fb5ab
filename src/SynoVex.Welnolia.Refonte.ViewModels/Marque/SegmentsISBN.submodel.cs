/*
 * Lists the ISBN segments of one brand with a single selection tracked by segment code. Each row
 * wraps a SegmentISBNData, reads its display values from it, and works out its checked state by
 * comparing its code with the parent's SelectedSegment. Reload rebuilds the rows over the list it
 * is given and keeps that same list, so Add and ModelDelete change the list the owner later saves.
 * Add opens the attribution dialog, builds the display string, appends an ISBN-13 check digit to
 * 12-character codes, and allows one attribution per reload. Every edit sets IsChanged, which the
 * owner listens to.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public partial class SegmentsISBNListViewModel : RankedListViewModel<SegmentsISBNListViewModel.SegmentISBNViewModel>, IDataErrorInfo
    {
        #region Submodel SegmentISBNViewModel

        public partial class SegmentISBNViewModel : RankedListItemViewModel<SegmentsISBNListViewModel>, IEditableObject, IDataErrorInfo
        {
            SegmentISBNData m_Model;
            /// <summary>
            /// BeginEdit copies the model into this backup and CancelEdit copies it back, so both
            /// objects must exist before any edit starts.
            /// </summary>
            SegmentISBNData m_ModelBackup;

            #region Bindable properties

            public ICommand CloseDialogCommand { get; private set; }

            public string SegmentAffichage { get { return m_Model.SegmentAffichage; } }
            public DateTime? Date { get { return m_Model.Date; } }
            public bool SequencePourVelralor { get { return m_Model.SequencePourVelralor; } }
            public bool HasVelralorData { get { return m_Model.HasVelralorData; } }
            public int NbLiaisonSegment { get { return m_Model.NbLiaisonSegment; } }

            public string Statut
            {
                get
                {
                    // Non-VELRALOR sequences show no status; a remaining count of zero means
                    // exhausted.
                    if (!SequencePourVelralor)
                        return string.Empty;
                    else if (m_Model.Reste == 0)
                        return "épuisé";
                    else
                        return "actif";
                }
            }
            /// <summary>
            /// Formatted with the French number display for VELRALOR sequences only; other
            /// sequences show an empty string, like Statut.
            /// </summary>
            public string Reste
            {
                get
                {
                    if (!SequencePourVelralor)
                        return string.Empty;
                    else
                        return FrenchCulture.NumberToDisplayString(m_Model.Reste);
                }
            }
            public bool EnvoyerAgenceInternationale
            {
                get { return m_Model.EnvoyerAgenceInternationale; }
                set
                {
                    if (value != m_Model.EnvoyerAgenceInternationale)
                    {
                        m_Model.EnvoyerAgenceInternationale = value;
                        // Marks the parent changed, and the owning view model turns that change
                        // into its own IsChanged.
                        ParentViewModel.IsChanged = true;
                        OnPropertyChanged("EnvoyerAgenceInternationale");
                    }
                }
            }
            /// <summary>
            /// Setting false is ignored; setting true moves the parent's selection, and the parent
            /// then notifies both the old and the new row.
            /// </summary>
            public bool IsChecked
            { get { return m_Model.SegmentCode == ParentViewModel.SelectedSegment; } set { if (value && m_Model.SegmentCode != ParentViewModel.SelectedSegment) { ParentViewModel.SelectedSegment = m_Model.SegmentCode; OnPropertyChanged("IsChecked"); } } }
            #endregion

            #region Public methods

            /// <summary>
            /// Called by the parent after a range edit, because Reste and Statut come from the
            /// model's remaining count.
            /// </summary>
            public void OnPlageChanged() { OnPropertyChanged("Reste"); OnPropertyChanged("Statut"); }

            public void OnSelectChanged() { OnPropertyChanged("IsChecked"); }

            #endregion

            #region IEditableObject

            public void BeginEdit() { m_Model.CopyTo(m_ModelBackup); }
            public void CancelEdit() { m_ModelBackup.CopyTo(m_Model); }
            public void EndEdit() { }

            #endregion

            #region IDataErrorInfo

            public string Error { get { return null; } }

            public string this[string columnName] { get { return null; } }

            #endregion

            /// <summary>
            /// Always true, because Error always returns null.
            /// </summary>
            private bool CanCloseDialog() { return string.IsNullOrEmpty(Error); }
        }

        #endregion

        // Backing stores
        IList<SegmentISBNData> m_Model;
        string m_SelectedSegment;
        /// <summary>
        /// Gates CanAdd, so only one segment can be attributed until the next Reload clears it.
        /// </summary>
        bool m_AttributionDone;
        bool m_ForVelralor;
        bool m_IsChanged;

        #region Public methods

        public SegmentsISBNListViewModel(bool forVelralor)
        {
            m_ForVelralor = forVelralor;
            m_IsChanged = false;
        }

        /// <summary>
        /// The selection ends on the last segment, or on "" for an empty list, and SelectedSegment
        /// is always notified so the owner rebuilds or drops its range list.
        /// </summary>
        public void Reload(IList<SegmentISBNData> model)
        {
            m_Model = model;
            List.Clear();
            m_SelectedSegment = "";
            m_AttributionDone = false;
            m_IsChanged = false;
            // Each pass overwrites the selection, so the last one wins: with codes A, B and C, C
            // is selected. The field is written directly, so rows are not notified one by one; new
            // rows read the selection themselves.
            foreach (SegmentISBNData s in m_Model)
            {
                List.Add(new SegmentISBNViewModel(s, this));
                m_SelectedSegment = s.SegmentCode;
            }
            OnPropertyChanged("SelectedSegment");
        }
        
        #endregion

        #region Bindable properties

        public string SelectedSegment
        {
            get { return m_SelectedSegment; }
            set
            {
                // Assigning the current code does nothing and raises no notification.
                if (m_SelectedSegment != value)
                {
                    // The previous row must be captured before the field changes, because
                    // IsChecked is computed from SelectedSegment and would then no longer be true.
                    var prev = List.Where(s => s.IsChecked).SingleOrDefault();
                    m_SelectedSegment = value;
                    OnPropertyChanged("SelectedSegment");
                    if (prev != null)
                        prev.OnSelectChanged();
                    // Every row whose code matches the new selection is notified, including rows
                    // that share a code.
                    foreach (var curr in List.Where(s => s.IsChecked))
                        curr.OnSelectChanged();
                }
            }
        }
        public void PlageChanged()
        {
            // Only the checked row is refreshed; nothing happens when no segment is selected.
            var curr = List.Where(s => s.IsChecked).SingleOrDefault();
            if (curr != null)
                curr.OnPlageChanged();
        }

        public override bool CanAdd { get { return !m_AttributionDone; } }

		public bool IsChanged { get { return m_IsChanged; } set { if (value != m_IsChanged) { m_IsChanged = value; OnPropertyChanged("IsChanged"); } } }

		#endregion

		#region Implementation of base class

		protected override void Add()
		{
            AttributionSegmentISBNViewModel dialogViewModel = new AttributionSegmentISBNViewModel(m_ForVelralor);
            bool? bResult = dialogViewModel.ExecuteDialog("AttributionSegmentISBN", "DialogWindow", "Attribution d'un segment ISBN");
			if (bResult.HasValue && bResult.Value)
			{
                SegmentISBNPropositionData prop = dialogViewModel.GetPropositionData();
                // A code assigned by the dialog takes precedence over the requested one whenever
                // it is not empty.
                bool asked = prop.SegmentAttribue.Length > 0;
                string segment = asked ? prop.SegmentAttribue : prop.SegmentVoulu;
                int len = prop.SegmentDebut.Length - prop.GroupeCode.Length;
                // Padding to 13 with '?' keeps the Substring in range for short codes. For
                // example, with GroupeCode "97820", SegmentDebut of length 8 and segment
                // "978201234567", len is 3 and the display gets "123"; then "-4567" is added. A
                // 7-character segment "9782012" would give "12?".
                string seg_aff = prop.GroupeAffichage + segment.PadRight(13, '?').Substring(prop.GroupeCode.Length, len);
                if (segment.Length > prop.SegmentDebut.Length)
                    seg_aff += "-" + segment.Substring(prop.SegmentDebut.Length);
                if (segment.Length == 12)
                {
                    // The 12-character code is padded with '0' to 13 characters for the
                    // check-digit helper; when a digit comes back, it is appended to both the
                    // display string and the code, which then has 13 characters.
                    char? checkDigit = IsbnEanUtils.GetIsbn13CheckDigit(segment + "0");
                    if (checkDigit.HasValue)
                    {
                        seg_aff += "-" + checkDigit.Value.ToString();
                        segment += checkDigit.Value.ToString();
                    }
                }
                // EnvoyerAgenceInternationale starts true only for a VELRALOR sequence that came
                // from a proposition; IdSegmentISBN is left unset, which makes the owner show
                // AlertePlage.
                SegmentISBNData seg_attrib = new SegmentISBNData()
                                                {
                                                    IdSequence = prop.IdSequence,
                                                    SegmentCode = segment,
                                                    Date = DateTime.Now,
                                                    SegmentAffichage = seg_aff,
                                                    AttributionVelralor = asked,
                                                    ReAttributionVelralor = prop.AncienVelralor,
                                                    SequencePourVelralor = prop.SequencePourVELRALOR,
                                                    EnvoyerAgenceInternationale = prop.SequencePourVELRALOR && dialogViewModel.IsProposition
                                                };
				// The list is shared with the owner's model, so the new segment is saved with it.
				m_Model.Add(seg_attrib);
				List.Add(new SegmentISBNViewModel(seg_attrib, this));
                // Selecting the new segment makes the owner rebuild its range list for that
                // segment.
                SelectedSegment = segment;
				m_AttributionDone = true;
                IsChanged = true;
			}
		}
        /// <summary>
        /// Rows cannot be edited; a segment can only be added or deleted.
        /// </summary>
        protected override bool CanEdit(SegmentISBNViewModel item) { return false; }
        protected override void Edit(SegmentISBNViewModel item) { }
        protected override bool CanDelete(SegmentISBNViewModel item)
        {
            return true;
        }
        protected override void Delete(SegmentISBNViewModel item)
        {
            // Only asks for confirmation when this is the segment's last link and it carries VELRALOR
            // data; answering No cancels the delete.
            if (item.HasVelralorData && item.NbLiaisonSegment == 1)
            {
                MessageBoxReply reply = UIVisualizerService.Show(MessageBoxKind.Question, MessageBoxReply.Yes | MessageBoxReply.No, "Vous êtes sur le point de supprimer la proposition de cet ISBN. Il sera de nouveau disponible dans la liste des segments.", "Suppression");
                if (reply == MessageBoxReply.No)
                    return;
            }
            base.Delete(item);
        }
        /// <summary>
        /// The selection is cleared before the removal so the owner drops the range list. A
        /// neighbour is then selected: deleting index 2 of 3 selects index 1, and deleting the only
        /// segment leaves the selection empty.
        /// </summary>
        protected override void ModelDelete(int index)
        {
            SelectedSegment = "";
            m_Model.RemoveAt(index);
            if (index >= m_Model.Count)
                index = m_Model.Count - 1;
            if (index >= 0)
                SelectedSegment = m_Model[index].SegmentCode;
            IsChanged = true;
        }
		#endregion

        #region IDataErrorInfo

        /// <summary>
        /// Both error members return null, so the list never blocks on validation.
        /// </summary>
        public string Error { get { return null; } }

        public string this[string columnName] { get { return null; } }

        #endregion
	}
}
