/*
 * Editable, validated wrapper around one planning line, exposing its issue number, release date,
 * ISO week and date range. BeginEdit snapshots the three dates and CancelEdit restores them
 * through the setters, so bindings are notified. The IDataErrorInfo members report an error
 * whenever the start date is after the end date.
 */
using System;
using System.ComponentModel;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Utility.Dates;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public abstract class PlanningLineViewModel<T> : PlanningLineViewModelBase<T>, IEditableObject, IDataErrorInfo where T : Line
    {
        // Backup members
        private DateTime m_BackupSortie;
        /// <summary>
        /// Hold the values captured by BeginEdit. They are meaningful only after BeginEdit has been
        /// called.
        /// </summary>
        private DateTime m_BackupDu;
        private DateTime m_BackupAu;

        public PlanningLineViewModel(T line)
            : base(line)
        {
        }

        #region Line properties

        /// <summary>
        /// Sealed so derived line types cannot change how the issue number maps onto the underlying
        /// issue.
        /// </summary>
        public sealed override int NumeroLH
        {
            get
            {
                return Line.Issue.NumeroLH;
            }
            protected set
            {
                if (value != Line.Issue.NumeroLH)
                {
                    Line.Issue.NumeroLH = value;
                    OnPropertyChanged("NumeroLH");
                }
            }
        }

        public DateTime Sortie
        {
            get { return Line.Issue.Sortie; }
            set
            {
                if (value != Line.Issue.Sortie)
                {
                    Line.Issue.Sortie = value;
                    OnPropertyChanged("Sortie");
                    // Semaine is derived from Sortie, so it must be re-notified here.
                    OnPropertyChanged("Semaine");
                }
            }
        }

        public int Semaine
        {
            // ISO week of the release date, computed on each read.
            get { return new Utility.Dates.IsoWeek(Line.Issue.Sortie).Week; }
        }

        public DateTime Du
        {
            get { return Line.Du; }
            set
            {
                if (value != Line.Du)
                {
                    Line.Du = value;
                    // Each date setter also notifies the other date, so validation of both fields
                    // refreshes when either side moves.
                    OnPropertyChanged("Du");
                    OnPropertyChanged("Au");
                }
            }
        }

        public DateTime Au
        {
            get { return Line.Au; }
            set
            {
                if (value != Line.Au)
                {
                    m_Line.Au = value;
                    OnPropertyChanged("Au");
                    OnPropertyChanged("Du");
                }
            }
        }

        #endregion

        #region IEditable implementation

        public virtual void BeginEdit()
        {
            m_BackupSortie = Sortie;
            m_BackupDu = Du;
            m_BackupAu = Au;
        }
        /// <summary>
        /// Restoring goes through the property setters, so notifications fire only for dates that
        /// actually changed.
        /// </summary>
        public virtual void CancelEdit()
        {
            // Restore the associated entity from the backup copy
            Sortie = m_BackupSortie;
            Du = m_BackupDu;
            Au = m_BackupAu;
        }
        /// <summary>
        /// Nothing to commit, because edits write straight into the line. EndEdit simply keeps
        /// them.
        /// </summary>
        public void EndEdit()
        {
        }

        #endregion

        #region IDataErrorInfo implementation

        public virtual string Error
        {
            // Reuses the Du column check, which tests the full range.
            get { return this["Du"]; }
        }

        public virtual string this[string columnName]
        {
            get
            {
                if (columnName == "Du" || columnName == "Au")
                {
                    // Equal start and end dates are accepted. Only a start strictly after the end
                    // is rejected.
                    if (Du > Au)
                        return "La date de début doit être antérieure à la date de fin";
                }
                return string.Empty;
            }
        }

        #endregion

    }
}
