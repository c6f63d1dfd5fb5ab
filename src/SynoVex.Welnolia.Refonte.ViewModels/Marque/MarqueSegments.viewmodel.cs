/*
 * Edits the ISBN segments of one brand. ReloadImplementation fetches the brand's segment data
 * through the domain service and feeds its segment list to a SegmentsISBNListViewModel. Whenever
 * that list's selection changes, a range list is built for the selected segment, but only when it
 * is a VELRALOR sequence, and AlertePlage flags such a segment that has no IdSegmentISBN. Edits
 * raised by either child list mark this edit view as changed. SaveImplementation sends the whole
 * model back in a single service call.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System;
using System.ComponentModel;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public class MarqueSegmentsViewModel : FichePartEditViewModelBase
    {
        public MarqueSegmentsViewModel(int idMarque, bool forVelralor)
        {
            this.m_IdMarque = idMarque;
            m_SegmentsISBNListViewModel = new SegmentsISBNListViewModel(forVelralor);
            // Subscribed before Reload, so the SelectedSegment notification raised while the list
            // reloads reaches the handler and builds the range list.
            m_SegmentsISBNListViewModel.PropertyChanged += new PropertyChangedEventHandler(SegmentsISBNViewModel_PropertyChanged);
            Reload();
        }
        private void SegmentsISBNViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            if (e.PropertyName == "SelectedSegment")
			{
				// The flag is restored after the range list is rebuilt, so changing the selection
				// or loading ranges is not counted as an edit.
				bool changed = this.IsChanged;
                // SingleOrDefault requires segment codes to be unique within the list; an empty
                // selection yields null and drops the range list.
                var seg = m_Model.SegmentsISBN.Where(s => s.SegmentCode == m_SegmentsISBNListViewModel.SelectedSegment).SingleOrDefault();
                // Ranges exist only for VELRALOR sequences; others drop the range list.
                if (seg != null && seg.SequencePourVelralor)
				{
                    // A new range list is created on every selection change, so range edits never
                    // carry over from one segment to another.
                    m_PlagesISBNListViewModel = new PlagesISBNListViewModel(m_IdMarque);
					m_PlagesISBNListViewModel.PropertyChanged += new PropertyChangedEventHandler(PlagesISBNViewModel_PropertyChanged);
					m_PlagesISBNListViewModel.Reload(seg);
                    // A segment created by Add carries no IdSegmentISBN, so selecting it raises
                    // the alert.
                    AlertePlage = !seg.IdSegmentISBN.HasValue;
				}
				else
				{
					m_PlagesISBNListViewModel = null;
                    AlertePlage = false;
				}
				OnPropertyChanged("PlagesISBNList");
				IsChanged = changed;
			}
            // Any IsChanged notification from the list, true or false, marks this view changed;
            // Reload resets the list flag without raising a notification.
            if (e.PropertyName == "IsChanged")
                IsChanged = true;
		}

        #region Bindable properties
        
        public bool AlertePlage { get { return m_AlertePlage; } set { if (m_AlertePlage != value) { m_AlertePlage = value; OnPropertyChanged("AlertePlage"); } } }

        public SegmentsISBNListViewModel SegmentsISBNList { get { return m_SegmentsISBNListViewModel; } }

        public PlagesISBNListViewModel PlagesISBNList { get { return m_PlagesISBNListViewModel; } }

        #endregion

        #region Events handlers

        private void PlagesISBNViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Avoid view reset when exporting
			if (e.PropertyName != "ExportFolder")
			{
				// Refreshes the remaining count and status shown on the checked segment row after
				// a range edit.
				m_SegmentsISBNListViewModel.PlageChanged();
				IsChanged = true;
			}
		}

        #endregion

        #region Implementation of base class

        protected override bool ReloadImplementation()
        {
            using (var service = ServiceFactory.CreateService<ServiceContracts.IMarqueDomainService>())
                m_Model = service.Proxy.GetMarqueSegments(m_IdMarque);
            // Reloading the list resets its selection to the last segment, which rebuilds the
            // range list through the handler.
            m_SegmentsISBNListViewModel.Reload(m_Model.SegmentsISBN);
            return true;
        }

        /// <summary>
        /// Service errors reach the base Save (a conflict after its own message), so a failed save
        /// keeps the edits and is not reported as UpdatedSegment.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
			FicheChangedExtraInfo result = new FicheChangedExtraInfo() { Change = FicheChangedExtraInfo.ChangeType.UpdatedSegment };
			try
			{
                using (var service = ServiceFactory.CreateService<ServiceContracts.IMarqueDomainService>())
                    service.Proxy.UpdateMarqueSegments(m_Model);
			}

			catch (ConflictingChangeException exception)
			{
				UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, exception.Message, "Attribution d'un segment");
				throw;
			}

			// Reached only when the update call returns without an exception.
			return result;
        }

        protected override void ClearImplementation()
		{
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Both error members return null, so this part never reports a validation error.
        /// </summary>
        public override string Error { get { return null; } }

        public override string this[string columnName] { get { return null; } }

        #endregion

        // Backing stores
        int m_IdMarque;
        MarqueSegmentsData m_Model;
        SegmentsISBNListViewModel m_SegmentsISBNListViewModel;
        PlagesISBNListViewModel m_PlagesISBNListViewModel;
		bool m_AlertePlage;
	}
}
