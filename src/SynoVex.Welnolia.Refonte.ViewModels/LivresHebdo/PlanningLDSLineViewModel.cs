/*
 * LDS planning line view model. It adds the send and export dates, a full-edit flag that starts
 * true, a backup of the send date during edits, and link text that treats the count as final only
 * once the line is both fixed and exported.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class PlanningLDSLineViewModel : PlanningAP_LDSLineViewModel<LineLDS>
    {
        public PlanningLDSLineViewModel(LineLDS line)
            : base(line)
        {
            // Every LDS line starts fully editable. Only the setter changes this.
            m_IsFullyEditable = true;
        }

        private bool m_IsFullyEditable;
        public bool IsFullyEditable
        {
            get
            {
                return m_IsFullyEditable;
            }
            set
            {
                if (value != m_IsFullyEditable)
                {
                    m_IsFullyEditable = value;
                    OnPropertyChanged("IsFullyEditable");
                }
            }
        }
        
        public DateTime DateEnvoi
        {
            get
            {
                return Line.DateEnvoi;
            }
            set
            {
                if (value != Line.DateEnvoi)
                {
                    Line.DateEnvoi = value;
                    OnPropertyChanged("DateEnvoi");
                }
            }
        }

        public DateTime? DateExport
        {
            get
            {
                return Line.DateExport;
            }
            set
            {
                if (value != Line.DateExport)
                {
                    Line.DateExport = value;
                    OnPropertyChanged("DateExport");
                }
            }
        }

        /// <summary>
        /// Filled by BeginEdit. CancelEdit restores the send date from it, together with the base's
        /// FinDeSaisie; DateExport and IsFullyEditable are not restored.
        /// </summary>
        private DateTime m_BackupDateEnvoi;

        /// <summary>
        /// Start the edition: prepare the backups
        /// </summary>
        public override void BeginEdit()
        {
            base.BeginEdit();
            m_BackupDateEnvoi = DateEnvoi;
        }

        /// <summary>
        /// Reject the modifs: restore the backups
        /// </summary>
        public override void CancelEdit()
        {
            base.CancelEdit();
            DateEnvoi = m_BackupDateEnvoi;
        }

        /// <summary>
        /// Examples: count 5, fixed and exported gives "5"; count 5, fixed but with no DateExport
        /// gives "5 (en cours)"; no count gives "en cours...".
        /// </summary>
        public override string EnregistrementLinkText
        {
            get
            {
                if (m_Line.EnregistrementCount.HasValue)
                {
                    if (IsFixed && DateExport.HasValue)
                    {
                        return String.Format("{0}", m_Line.EnregistrementCount);
                    }
                    else
                    {
                        return String.Format("{0} (en cours)", m_Line.EnregistrementCount);
                    }
                }
                else
                {
                    return String.Format("en cours...");
                }
            }
        }
    }
}
